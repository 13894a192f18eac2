// Stand-in of TextMesh Pro (TMPro), not the package itself: only the members that the scripts in
// src/ call.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
        public override string ToString() => "text \"" + text + "\"";
    }

    public class TMP_Dropdown : Behaviour
    {
        public int value;
        public override string ToString() => "value " + value;
    }
}
