// Stand-in for the Unity namespaces that the scripts import and do not use: ads are an ad service
// that is not rebuilt (the "UnityAd" and "Intestritial" prefs are the game's hand-off to it), and
// scenes are switched through Application.
namespace UnityEngine.Advertisements {
}

namespace UnityEngine.SceneManagement {
}
