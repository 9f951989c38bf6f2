// Stand-in for Unity's Standard Assets: CarHealthExtension names these two namespaces and uses nothing in them,
// so they are declared empty.
namespace UnityStandardAssets.ImageEffects
{
}

namespace UnityStandardAssets.Effects
{
}
