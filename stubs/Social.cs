// Stand-in for the sign-in service: the local user is never signed in, and signing in always fails.
using System;

namespace UnityEngine
{
	public static class Social
	{
		public class LocalUser
		{
			public bool authenticated { get { return false; } }

			/// Answers the callback at once: not signed in.
			public void Authenticate(Action<bool> callback)
			{
				callback(false);
			}
		}

		public static readonly LocalUser localUser = new LocalUser();
	}
}
