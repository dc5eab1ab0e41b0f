// Stand-in for Managed DirectX (Microsoft.DirectX, Microsoft.DirectX.DirectDraw), a renderer
// that no package registry serves. The game names the two namespaces in its using lines but
// calls none of their members; it draws with System.Drawing (see GraphicsHandler).
namespace Microsoft.DirectX
{
}
namespace Microsoft.DirectX.DirectDraw
{
}
