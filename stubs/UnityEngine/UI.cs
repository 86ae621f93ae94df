// Stand-in for Unity's UI module (UnityEngine.UI): src/ only imports the namespace.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { }
}
