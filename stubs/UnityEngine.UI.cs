// Stand-in for UnityEngine.UI, the engine's UI components. A Text prints its label when it changes,
// as a screen would show it.
using System;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        string label = "";
        public string text
        {
            get { return label; }
            set
            {
                if (value != label) Console.WriteLine("[Text " + gameObject.name + "] " + value);
                label = value;
            }
        }
    }

    public class Button : MonoBehaviour { public bool interactable = true; }

    public class Toggle : MonoBehaviour { public bool interactable = true; }
}
