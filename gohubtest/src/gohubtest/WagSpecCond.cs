using System;

namespace LordaLia.gohubtest
{
	/// <summary>
	/// Статус документа.
	/// </summary>
	public enum GohubDocumentStatus
	{
		/// <summary>
		/// These numbers are status codes shared with the service. Renumbering an entry would
		/// misread stored or received values.
		/// </summary>
		Unknown     = 0,	//Неизвестный
		Draft       = 1,	//Проект
		Sending     = 2,	//Отправка
		Registered  = 3,	//Зарегистрирована. Отправлена
		Reclaiming  = 4,	//На рекламером оспаривании
		Accepted    = 5,	//Принята
		Delivered   = 6,	//Доставлен
		Recieved    = 7,	//Получен
		Uncredited  = 8,	//Не зачтена перевозка
		RecDraft    = 9,	//Проект рекламации
		RecSending  = 10,	//Отправка рекламации
		RecReclaiming = 11,	//На рекламационном оспаривании
		Canceled    = 12,	//Аннулирован
		Locked      = 13,	//Блокирован
	}
	/// <summary>
	/// статус НУ по ФГУ-92
	/// </summary>
	public enum GohubFdu92Status
	{
		/// <summary>
		/// Values 0..9 are contiguous and 60 stands apart. A cast from an unlisted code still
		/// succeeds but matches no named member.
		/// </summary>
		Approving = 0,         // Согласование
        ApprovingModified = 1, // Согласование (измененный)
        Confirmed = 2,         // Подтверждена
        Canceled = 3,          // Аннулирована
        AgreedNotedSending = 4,// Согласован (примечание) ожидает отправки
        Agreed = 5,            // Согласован
        AgreedNoted = 6,       // Согласован (Примечание)
        Expired = 7,           // Утратил силу
        AgreedSending = 8,     // Согласован ожидает отправки
        ConfirmedPaper = 9,    // Подтверждена письменное соглашение
        Paper = 60,            // Название документа
    }
	/// <summary>
	/// статус НУ по ГУ-27
	/// </summary>
	public enum GohubGu27Status
	{
		/// <summary>
		/// Uses the same numbering as GohubDocumentStatus, so a code maps to a same-named member in
		/// either enum.
		/// </summary>
		Unknown	   = 0,	//Неизвестный
		Draft      = 1,	//Проект
		Sending    = 2,	//Отправка
		Registered = 3,	//Зарегистрирована. Отправлена
		Reclaiming = 4,	//На рекламером оспаривании
		Accepted   = 5,	//Принята
		Delivered  = 6,	//Доставлен
		Recieved   = 7,	//Получен
		Uncredited = 8,	//Не зачтена перевозка
		RecDraft   = 9,	//Проект рекламации
		RecSending = 10,	//Отправка рекламации
		RecReclaiming = 11,	//На рекламационном оспаривании
		Canceled   = 12,	//Аннулирован
		Locked     = 13,	//Блокирован
	}
	/// <summary>
	/// статус документа ГУ-45
	/// </summary>
	public enum GohubGu45Status
	{
        /// <summary>
        /// Holds only a subset of the GohubGu46Status codes, keeping the same numbers for the
        /// shared names. Codes such as 0 or 1 have no member here.
        /// </summary>
        Confirmed = 2,         // Подтверждена
        Canceled = 3,          // Аннулирована
        Agreed = 5,            // Согласован
        Expired = 7,           // Утратил силу
        ConfirmedPaper = 9,    // Подтверждена письменное соглашение
        Paper = 60,            // Название документа
	}
	/// <summary>
	/// статус соглашения ГУ-46
	/// </summary>
	public enum GohubGu46Status
	{
		/// <summary>
		/// Numbering is identical to GohubFdu92Status, including the gap up to 60.
		/// </summary>
		Approving = 0,         // Согласование
        ApprovingModified = 1, // Согласование (измененный)
        Confirmed = 2,         // Подтверждена
        Canceled = 3,          // Аннулирована
        AgreedNotedSending = 4,// Согласован (примечание) ожидает отправки
        Agreed = 5,            // Согласован
        AgreedNoted = 6,       // Согласован (Примечание)
        Expired = 7,           // Утратил силу
        AgreedSending = 8,     // Согласован ожидает отправки
        ConfirmedPaper = 9,    // Подтверждена письменное соглашение
        Paper = 60,            // Название документа
	}
	/// <summary>
	/// Особое условие вагона.
	/// </summary>
	public class GohubWagSpecCond
	{
		/// <summary>
		/// Дескриптор LordaLia::nst::gohub::IWagSpecCond
		/// </summary>
		private IntPtr m;

		/// <summary>
		/// Код.
		/// </summary>
		public string Code
		{
			get
			{
				// Reads from the native object on each access. The error check must follow
				// immediately so the error is attributed to this call.
				string result = GohubClient.gohub_specialcondition_code(m);
				GohubError.CheckLastError();
				return result;
			}
		}
		/// <summary>
		/// Наименование.
		/// </summary>
		public string Name
		{
			get
			{
				string result = GohubClient.gohub_specialcondition_name(m);
				GohubError.CheckLastError();
				return result;
			}
		}
		/// <summary>
		/// Мнемокод.
		/// </summary>
		public string MnemoCode
		{
			get
			{
				string result = GohubClient.gohub_specialcondition_mnemocode(m);
				GohubError.CheckLastError();
				return result;
			}
		}
		/// <summary>
		/// Создать объект.
		/// </summary>
		/// <param name="specialCondPtr">дискриптор LordaLia::nst::gohub::IWagSpecCond</param>
		internal GohubWagSpecCond(IntPtr specialCondPtr)
		{
			// A zero handle is rejected so that Code, Name and MnemoCode never pass a null handle
			// to the native side.
			if (specialCondPtr == IntPtr.Zero)
			{
				throw new ArgumentNullException("specialCondPtr");
			}

			m = specialCondPtr;
		}
	}
}
