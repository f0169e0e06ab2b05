// Namespaces that src/ names only in using lines (a tweening library, a menu toolkit and the
// engine's analytics); nothing from them is called, so they are declared empty.
namespace DG.Tweening
{
}

namespace StartMenuTools
{
}

namespace UnityEngine.Analytics
{
}
