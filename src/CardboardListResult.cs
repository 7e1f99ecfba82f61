using System;
using System.Collections.Generic;

namespace ValrevioUtil
{
    /// <summary>
    /// The native side's cardboard headset list, wrapped because JsonUtility cannot parse a
    /// top-level array.
    /// </summary>
    [Serializable]
    public class CardboardListResult
    {
        public List<Cardbaord> fovInfos;
    }
}
