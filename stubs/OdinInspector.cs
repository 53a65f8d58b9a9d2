// Stand-in for Sirenix.OdinInspector's layout attributes: they only arrange fields in the Unity
// editor, which is not here, so they carry their settings and do nothing.
using System;

namespace Sirenix.OdinInspector
{
    public class VerticalGroupAttribute : Attribute
    {
        public float PaddingTop, PaddingBottom;
        public VerticalGroupAttribute(string groupId) { }
    }

    public class BoxGroupAttribute : Attribute
    {
        public bool ShowLabel, CenterLabel;
        public BoxGroupAttribute(string group) { }
    }

    public class FoldoutGroupAttribute : Attribute
    {
        public FoldoutGroupAttribute(string groupName) { }
    }
}
