namespace LordaLia.gohubtest
{
	/// <summary>
	/// Статус по журналу действий.
	/// </summary>
	public enum UzRwcDocStatus
	{
		/// <summary>
		/// These are the numeric codes of the action-log status. Their values must stay as they
		/// are, because they are exchanged with the service.
		/// </summary>
		None = 0,       // Пустое значение (черновик)
		Project = 1,	// Проект
		Accept = 2,		// Подписан и принят
		Resend = 3,		// Перепоассажирован
		Arrive = 4,		// Прибытие на станцию перегрузки из под моста морского порта
		Review = 5,		// Перевозочный документ составлен с рекламацией
		Uncredit = 6,	// Перевозка не засчитана
		Foreign = 7,	// Перевозка без натурного перевозчика
		Entered = 8,	// Вагон зашел на ОП
		Exited = 9,		// Вагон вышел с ОП
	}
}
