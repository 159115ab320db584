// Stand-in for UnityEngine's MeshRenderer (engine, not rebuilt).
namespace UnityEngine
{
	public class MeshRenderer : Renderer
	{
	}
}
