namespace LordaLia.Gohub.Service
{
/// <summary>Диспетчер запросов.</summary>
public interface IRequestDispatcher
{
	#region Public methods

	/// <summary>Обрабатывает запрос.</summary>
	/// <remarks>Метод синхронный.</remarks>
	/// <param name="requestContent">Запрос.</param>
	/// <returns>Ответ.</returns>
	Content Handle(DocumentContent requestContent);

	#endregion
}
}
