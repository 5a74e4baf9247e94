using UnityEngine;

namespace PackJson
{
    /// <summary>
    /// Reads a data table shipped as a TextAsset under Resources and parses it.
    /// </summary>
    public class LoadJsonBase
    {
        /// <summary>
        /// Returns null when no table of that name exists.
        /// </summary>
        public static JsonData LoadDataPath(string name)
        {
            TextAsset textAsset = Resources.Load(name) as TextAsset;
            if (textAsset == null)
            {
                return null;
            }
            return JsonMapper.ToObject(textAsset.text);
        }
    }
}
