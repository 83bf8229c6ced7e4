/*
 * Lets an implementer return a yes-or-no verdict on an RPC, given either its stream form or its
 * reflected method.
 */
using System.Reflection;

namespace BeardedManStudios.Network
{
	public interface IBRPCIntercept
	{
		bool ValidateRPC(NetworkingStreamRPC method);
		bool ValidateRPC(MethodInfo method);
	}
}
