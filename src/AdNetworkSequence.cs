using System.Collections.Generic;

namespace BrireLio.EasyMonetizer
{
    /// <summary>
    /// An ordered list of adverts to try, under an id that a scene names.
    /// </summary>
    [System.Serializable]
    public class AdNetworkSequence
    {
        public enum AdvertType { ADMOBINTERSTITIAL, ADMOBREWARDEDINTERSTITIAL, ADMOBCUSTOMNATIVE, UNITYINTERSTITIAL, UNITYREWARDEDVIDEO, VUNGLEAD }

        public int SequenceID;
        public List<AdvertType> Sequence = new List<AdvertType>();
    }
}
