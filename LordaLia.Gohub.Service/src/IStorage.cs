using System;
using System.Collections.Generic;
using LordaLia.Gohub.Protocol;

namespace LordaLia.Gohub.Service
{
	/// <summary>Физическое хранилище документов в памяти и на диске</summary>
	public interface IStorage
	{
		void DeleteAttachment(string id);
		void DeleteDocument(string oid);
		/// <summary>
		/// Start and p in the list methods are positions from which to continue reading.
		/// </summary>
		IEnumerable<KeyValuePair<int, string>> GetModificationList(int start, DocumentListFilter filter);
		IEnumerable<DocumentChanged> GetDocChanges(int start, DocumentListFilter filter);
		AttachmentInfo QueryAttachment(string id);
		AttachmentInfo QueryAttachmentWithUserData(string id);

		QueryDocumentResponse QueryDocument(string id);

		/// <summary>
		/// Load date, like the other arguments, is passed as a string; its format is not checked
		/// here.
		/// </summary>
		List<EOrderLoadNumberResponse> GetEOrderLoadNumbers(string departureId, string arrivedId, string planLoadDate);

		QueryDocumentWithTreatmentResponse QueryDocumentByTreatment(string id, string treatment);

		List<QueryDispatchInfoResponse> GetDispatchInfo(string departue_esr, string arrival_esr);

		List<QueryPSTDInfoResponse> GetPSTDInfo(string workKindInfoCode, string departure_esr, string arrival_esr);

		QueryGu27Response QueryGu27(string id);

		EDataInfo QueryEData(string id);
		EDataInfo QueryEDataForCoverDoc(long attachmentId);

		EDataInfo SendEData(EDataInfo request);


		EDataInfo UpdateEData(EDataInfo request);
		PiPackageInfo AddEDataToPiPackage(EDataInfo Data, string packageId);
		PiPackageInfo QueryPiPackage(string id);

		SortedList<UInt64, string> GetEDataList(UInt64 p);

		SortedList<UInt64, string> GetPiPackageList(UInt64 p);

		GetDocumentInfoResponse GetDocumentInfo(byte[] bytes);
		/// <summary>
		/// epdVersion selects which version of the stored document data is returned.
		/// </summary>
		byte[] GetDocumentData(string oid, int epdVersion);
		void ReclaimDocument(string oid);

		AttachmentInfo SendAttachment(AttachmentInfo request);

		/// <summary>
		/// Signer name may be null, as its name says.
		/// </summary>
		SendDocumentResponse StoreDocument(byte[] bytes, string signerName_optional, string[] attachments, DocumentAdditionalInfo adInfo);

		/// <summary>Сохранить полученный документ</summary>
		/// <param name="docId">Идентификатор документа</param>
		/// <param name="bytes">Данные документа в формате ASDoc</param>
		/// <param name="receiverName">Имя подписанта</param>
		/// <param name="adInfo">Дополнительная информация о документе</param>
		/// <returns>Идентификатор транзакций в хранилище</returns>
		SendDocumentResponse StoreReceivedDocument(string docId, byte[] bytes, string receiverName, ArrivedDocumentAdditionalInfo adInfo);

		/// <summary>Получить бланк документа</summary>
		/// <param name="oid">Идентификатор документа в хранилище</param>
		/// <returns>Данные</returns>
		byte[] QueryDocumentPrintableForm(string oid);

		/// <summary>Получить архивную копию документа (изображение)</summary>
		/// <param name="oid">Идентификатор документа в хранилище</param>
		/// <returns>Данные</returns>
		byte[] QueryDocumentArchive(string oid);

		/// <summary>Получить бланк документа ГУ-92</summary>
		/// <param name="oid">Идентификатор документа в хранилище</param>
		/// <returns>Данные</returns>
		byte[] QueryFdu92PrintableForm(string oid);
		/// <summary>Получить бланк документа ГУ-46</summary>
		/// <param name="oid">Идентификатор документа в хранилище</param>
		/// <returns>Данные</returns>
		byte[] QueryGu46PrintableForm(string oid);
		/// <summary>Получить бланк документа ГУ-45</summary>
		/// <param name="oid">Идентификатор документа в хранилище</param>
		/// <returns>Данные</returns>
		byte[] QueryGu45PrintableForm(string oid);

		WagTechInfo QueryWagonTechInfo(string id);
		string QueryWagonTechInfoHTML(List<string> wagonsNumbers);

		QueryFdu92Response QueryFdu92(string p);
		QueryFdu92Response QueryFdu92_ByNumber(string registration_esr, string registration_num);
		QueryGu46Response QueryGu46_ByNumber(string registration_esr, string registration_num);
		QueryGu45Response QueryGu45_ByNumber(string registration_esr, string registration_num, string registration_date);
		QueryGu46Response QueryGu46(string p);
		QueryGu45Response QueryGu45(string p);
		SortedList<UInt64, string> GetFdu92List(UInt64 p);
		SortedList<UInt64, string> GetGu46List(UInt64 p);
		SortedList<UInt64, string> GetGu45List(UInt64 p);
		/// <summary>
		/// Payer code and name are stored together with the document bytes under the given id.
		/// </summary>
		SendFdu92Response StoreFdu92(string id, byte[] p, string p_2, string payer_code, string payer_name);
		SendGu46Response StoreGu46(string id, byte[] p, string p_2, string payer_code, string payer_name);
		RejectFdu92Response RejectFdu92(string id);
		RejectGu46Response RejectGu46(string id);

		/// <summary>Возвращает состояние ЛС в бюро
		/// <returns>Список записей счетов</returns>
		/// </summary>
		List<QueryETechPdSaldoResponse> QueryETechPdSaldo();

		/// <summary>Возвращает список доступных месяцев месячного плана </summary>
		List<string> GetMPMonths();
		/// <summary>Получить архив месячного плана для месяца </summary>
		/// <param name="month">месяц в формате yyyy-MM</param>
		/// <returns>Архив в виде набора ЭЭ-данных (@mplan.dat)</returns>
		byte[] MonthPlanForMonth(string month);
		/// <summary>Получить архив месячного плана для месяца и пользователя </summary>
		/// <param name="month">месяц в формате yyyy-MM</param>
		/// <param name="login">Логин</param>
		/// <param name="password">пароль</param>
		/// <returns>Архив в виде набора ЭЭ-данных (@mplan.dat)</returns>
		byte[] MonthPlanForMonth(string month, string login, string password);

		/// <summary>Запрос информации по изменениям документов ИС-УЗ starting_from</summary>
		QueryChangesInformServicesUZResponse GetChangesInformServicesUZ(ulong? minRevision);

		/// <summary>Запрос информации по документу ИС-УЗ по id</summary>
		/// <param name="id">Идентификатор документа</param>
		QueryDocInformServicesResponse GetInfoDocumentInformServicesUZ(ulong id);
	}
}
