/*
 * Subclass of RemoteService that adds no members and inherits all of its behaviour.
 */
using Assets.Src.SG.System;

namespace Assets.Src.SG.Server.Service
{
	public class APIRemoteService : RemoteService
	{
	}
}
