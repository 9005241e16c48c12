namespace DefineType
{
	// Result of a game server call, handed to each protocol's callback.
	public enum ResponseCode
	{
		Success,
		Fail,
		AlreadyUser,
	}
}
