// States of the saved records in IgnoreOPS/SharePreferencesKey.cs; no code sets them yet.
public enum VideoState
{
}

public enum WithdrawStatus
{
}

public enum MailOrigin
{
}
