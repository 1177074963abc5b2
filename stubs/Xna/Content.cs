// Stand-in for XNA's content pipeline (see Framework.cs): Load makes an empty asset of the asked type.
using System;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentManager
    {
        public T Load<T>(string assetName)
        {
            return (T)Activator.CreateInstance(typeof(T), true);
        }
    }
}
