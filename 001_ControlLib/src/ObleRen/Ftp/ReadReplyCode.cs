namespace ObleRen.Ftp
{
	/// <summary>
	/// Why a read from the server stream failed; ReadException carries it.
	/// </summary>
	public enum ReadReplyCode
	{
		UnknownError
	}
}
