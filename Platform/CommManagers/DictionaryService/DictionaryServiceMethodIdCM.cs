namespace Com.Torsatra.ServiceManager.CommManagers.DictionaryService
{
    /// <summary>
    /// The methods of the dictionary service; each id is named after its field.
    /// </summary>
    public static class DictionaryServiceMethodIdCM
    {
        public static readonly MethodId GET_EXTERNAL_REMOTE_GAMES_FOR_FILTER = MethodIdCM.Id("Get external remote games");
    }
}
