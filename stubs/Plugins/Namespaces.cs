// Stand-in for MKGlowSystem (a glow effect) and Google.ProtocolBuffers, which the scripts name only
// in using directives: the namespaces exist, nothing more.
namespace MKGlowSystem
{
	internal class Empty
	{
	}
}

namespace Google.ProtocolBuffers
{
	internal class Empty
	{
	}
}
