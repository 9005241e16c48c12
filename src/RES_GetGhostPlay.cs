using System.Collections.Generic;

namespace CoffeCup
{
	// Ghost play answer: nicknames of the other players.
	public class RES_GetGhostPlay
	{
		public List<string> NickNameList;
	}
}
