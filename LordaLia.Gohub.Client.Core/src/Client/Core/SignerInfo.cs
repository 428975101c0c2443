using System;

namespace LordaLia.Gohub.Client.Core
{
    /// <summary>
    /// Клас, який інкапсулює інформацію про підписанта.
    /// </summary>
    public class SignerInfo
    {
        /// <summary>
        /// Ініціалізує новий екземпляр класу <see cref="SignerInfo" />.
        /// </summary>
        /// <param name="person">Об'єкт класу <see cref="LordaLia.CryptoLib2.SignerInfo" />.</param>
		public SignerInfo(LordaLia.CryptoLib2.SignerInfo person)
        {
            m = person;
        }

        /// <summary>
        /// This form also records a processing status and error text; the one-argument form leaves
        /// them at their defaults.
        /// </summary>
        public SignerInfo(LordaLia.CryptoLib2.SignerInfo person, UzRwcDocStatus status, string error)
        {
            m = person;
            _status = status;
            _error = error;
        }

        private LordaLia.CryptoLib2.SignerInfo m;
		/// <summary>
		/// Повне ім’я підписанта.
		/// Відповідає реквізиту GN150 / MD / GroupOfData : PersonalDataVO.FullName.
		/// </summary>
		public string FullName
		{
			get { return m.FullName; }
		}

		/// <summary>
		/// Прізвище та ініціали підписанта.
		/// </summary>
		public string Name
		{
			get { return m.Name; }
		}

		/// <summary>
		/// Обчислений позначок часу.
		/// </summary>
		public DateTime? TimeStamp
		{
			get { return m.TimeStamp; }
		}

		/// <summary>
		/// Час створення підпису (з сертифікату часу).
		/// </summary>
		public DateTime? SignTime
		{
			get { return m.SignTime; }
		}

		/// <summary>
		/// Місцезнаходження підписанта.
		/// </summary>
		public string Address
		{
			get { return m.Address; }
		}

		/// <summary>
		/// Підрозділ підписанта.
		/// </summary>
		public string Department
		{
			get { return m.Department; }
		}

		/// <summary>
		/// Доменне ім’я.
		/// </summary>
		public string Dns
		{
			get { return m.Dns; }
		}

		/// <summary>
		/// Реєстраційний номер картки платника податків підписанта.
		/// </summary>
		public string DrfoCode
		{
			get { return m.DrfoCode; }
		}

		/// <summary>
		/// Код Є(д)ДРПОУ підписанта.
		/// </summary>
		public string Edrpou_code
		{
			get { return m.Edrpou_code; }
		}

		/// <summary>
		/// Адреса електронної пошти підписанта.
		/// </summary>
		public string Email
		{
			get { return m.Email; }
		}

		/// <summary>
		/// Організація підписанта.
		/// </summary>
		public string Establishment
		{
			get { return m.Establishment; }
		}

		/// <summary>
		/// Суб’єкт реєстрації (видачі) сертифіката підписанта.
		/// </summary>
		public string Issuer
		{
			get { return m.Issuer; }
		}

		/// <summary>
		/// Дані про суб’єкта реєстрації (видачі) сертифіката підписанта.
		/// </summary>
		public string IssuerSummary
		{
			get { return m.IssuerSummary; }
		}

		/// <summary>
		/// Населений пункт підписанта.
		/// </summary>
		public string Locality
		{
			get { return m.Locality; }
		}

		/// <summary>
		/// Телефон підписанта.
		/// </summary>
		public string Phone
		{
			get { return m.Phone; }
		}

		/// <summary>
		/// Регіон підписанта.
		/// </summary>
		public string Region
		{
			get { return m.Region; }
		}

		/// <summary>
		/// Серійний номер сертифіката підписанта.
		/// </summary>
		public string SerialNumber
		{
			get { return m.SerialNumber; }
		}

		/// <summary>
		/// Посада підписанта.
		/// </summary>
		public string StaffPost
		{
			get { return m.StaffPost; }
		}

		/// <summary>
		/// Інформація про підписанта, надана в загальному вигляді.
		/// </summary>
		public string Summary
		{
			get { return m.Summary; }
		}

        /// <summary>
        /// Статус його обробки
        /// </summary>
        private UzRwcDocStatus _status;

        public UzRwcDocStatus Status
        {
            get { return _status; }
        }

        /// <summary>
        /// Стрічка, що показує як було відкинуто
        /// </summary>
        private string _error;

        /// <summary>
        /// Null unless this object was built with the three-argument constructor.
        /// </summary>
        public string Error
        {
            get { return _error; }
        }

        /// <summary>
        /// Виводить дані про підписанта.
        /// </summary>
        /// <returns>Дані про підписанта у виді рядка для виведення без змін.</returns>
		public override String ToString()
        {
            // The text comes from the wrapped signer data unchanged.
            return m.ToString();
        }

    }


}
