using static ZenriNex.Schema;

namespace ZenriNex
{
	/// <summary>
	/// Implemented by a start-up instance to implement the engine's security model
	/// </summary>
	public interface ISecurityManager
	{
		/// <summary>
		/// Call Initialize before any other member so the manager has its host and user database
		/// settings.
		/// </summary>
		void Initialize(IQueryEngineHost host, UserDatabaseConfig udbConfig);

		/// <summary>
		/// path is passed by ref and may be rewritten; pathChanged is set when that happens, and
		/// the caller should then use the new path.
		/// </summary>
		AccessFlags GetPermissions(IQuerySourceSession source, ref CPathExpression path, ComplexType type, out bool pathChanged, bool forInsert);
		/// <summary>
		/// Returns false for a failed check; a failed login should then be passed to FlagBadLogin.
		/// </summary>
		bool ValidateUser(string userName, string password, out Radeo.Utilities.UserManager.User user);
		/// <summary>
		/// As ValidateUser, also giving the reason for a refusal; uiLogin is set for an interactive
		/// sign-in.
		/// </summary>
		bool ValidateUserEx(string userName, string password, out Radeo.Utilities.UserManager.User user, out string errorMessage, bool uiLogin);
		void FlagBadLogin(Radeo.Utilities.UserManager.User user);
	}
}
