namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.ImageLoader.View {
  /// <summary>
  /// Сообщение об измении внешнего URL.
  /// </summary>
  public class SourceUrlChangedMessage {
    
    /// <summary>
    /// Инициализирует экземпляр класса
    /// Com.Torsatra.ServiceManager.Reports.Reports.Common.ImageLoader.View.SourceUrlChangedMessage.
    /// </summary>
    /// <param name="sourceUrl">Внешний URL.</param>
    public SourceUrlChangedMessage(string sourceUrl) {
      // The link is kept exactly as given, including null.
      SourceUrl = sourceUrl;
    }

    /// <summary>
    /// Получает внешний URL.
    /// </summary>
    public string SourceUrl { get; }
  }
}
