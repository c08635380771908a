namespace MjLib
{
    /// <summary>
    /// A store of string settings under one id (a window, a grid, a PC, the database options).
    /// </summary>
    public interface IConfigManager
    {
        /// <summary>The id the settings are kept under.</summary>
        string GetID();

        /// <summary>The value of the key, or def when the key has none.</summary>
        string GetValue(string key, string def);

        void SetValue(string key, string value);

        void DeleteKey(string key);
    }
}
