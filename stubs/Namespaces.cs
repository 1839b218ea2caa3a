// Stand-ins for two namespaces that the scripts only name in a using line: the engine's UI and the
// localization package. They hold nothing.
namespace UnityEngine.UI { }

namespace SmartLocalization { }
