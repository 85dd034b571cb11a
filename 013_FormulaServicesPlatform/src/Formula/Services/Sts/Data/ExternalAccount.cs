using System.Xml;
using Formula.Services.Platform.Data;

namespace Formula.Services.Sts.Data
{
	/// <summary>
	/// Provides external account information.
	/// </summary>
	/// <remarks>
	/// External account is a cooperation account that becomes a user of the platform. But, this class is just for user information to be used for the platform internal Server-to-Server API.
	/// </remarks>
	public class ExternalAccount
	{
		/// <summary>
		/// Initializes an empty instance of the <see cref="ExternalAccount"/>.
		/// </summary>
		public ExternalAccount()
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="ExternalAccount"/> using deserialization defined by xml.
		/// </summary>
		/// <param name="root">The root node from serialized xml text.</param>
		public ExternalAccount(XmlNode root)
			: this()
		{
			if (root == null)
				throw new System.ArgumentNullException("root");

			// Only direct children are read. Unknown element names are ignored, and a repeated
			// element overwrites the earlier value.
			foreach (XmlNode i in root.ChildNodes)
			{
				if (i.Name == "AuthProviderCode")
					AuthProviderCode = i.InnerText;
				else if (i.Name == "ExternalAccountKey")
					ExternalAccountKey = i.InnerText;
				else if (i.Name == "ExternalAccountName")
					ExternalAccountName = i.InnerText;
				else if (i.Name == "ExternalAccountData")
					ExternalAccountData = i.InnerText;
				else if (i.Name == "ExternalUserAppKey")
					ExternalUserAppKey = i.InnerText;
				else if (i.Name == "CreateStatus")
					CreateStatus = (ExternalAccountCreateStatus)System.Enum.Parse(typeof(ExternalAccountCreateStatus), i.InnerText, true);
			}
		}

		/// <summary>
		/// Gets the authentication service provider type.
		/// </summary>
		public string AuthProviderCode
		{
			get;
			// The protected setters let derived types fill these fields. Otherwise only the XML
			// constructor sets them, so an instance from the empty constructor keeps nulls and the
			// default status.
			protected set;
		}

		/// <summary>
		/// Gets the external account code.
		/// </summary>
		public string ExternalAccountKey
		{
			get;
			protected set;
		}

		/// <summary>
		/// Gets the external account name.
		/// </summary>
		public string ExternalAccountName
		{
			get;
			protected set;
		}

		/// <summary>
		/// Gets the external account data.
		/// </summary>
		public string ExternalAccountData
		{
			get;
			protected set;
		}

		/// <summary>
		/// Gets the external user application code.
		/// </summary>
		public string ExternalUserAppKey
		{
			get;
			protected set;
		}

		/// <summary>
		/// Gets the external account creation status.
		/// </summary>
		public ExternalAccountCreateStatus CreateStatus
		{
			get;
			protected set;
		}

		/// <summary>
		/// Determines whether the specified <see cref="ExternalAccount"/> is equal to the current <see cref="ExternalAccount"/>.
		/// </summary>
		/// <param name="obj">The object to compare with the current instance.</param>
		/// <returns>true if the specified <see cref="ExternalAccount"/> is equal to the current <see cref="ExternalAccount"/>; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			// The `as` cast also accepts derived types, so a derived instance with the same six
			// fields compares equal to a base instance.
			ExternalAccount compareTo = obj as ExternalAccount;
			if (compareTo == null)
				return false;

			// String == compares ordinally and case-sensitively, so "Abc" and "abc" are different
			// keys.
			return this.AuthProviderCode == compareTo.AuthProviderCode
				&& this.ExternalAccountKey == compareTo.ExternalAccountKey
				&& this.ExternalAccountName == compareTo.ExternalAccountName
				&& this.ExternalAccountData == compareTo.ExternalAccountData
				&& this.ExternalUserAppKey == compareTo.ExternalUserAppKey
				&& this.CreateStatus == compareTo.CreateStatus;
		}

		/// <summary>
		/// Gets the hash code of the current <see cref="ExternalAccount"/>.
		/// </summary>
		/// <returns>the hash code for the current <see cref="ExternalAccount"/>.</returns>
		public override int GetHashCode()
		{
			// This combines the same six fields that Equals compares, which keeps equal instances
			// on equal hash codes. Changing one method means changing the other.
			return (this.AuthProviderCode ?? string.Empty).GetHashCode()
				^ (this.ExternalAccountKey ?? string.Empty).GetHashCode()
				^ (this.ExternalAccountName ?? string.Empty).GetHashCode()
				^ (this.ExternalAccountData ?? string.Empty).GetHashCode()
				^ (this.ExternalUserAppKey ?? string.Empty).GetHashCode()
				^ this.CreateStatus.GetHashCode();
		}

		/// <summary>
		/// Returns the string representation of the current <see cref="ExternalAccount"/>.
		/// </summary>
		/// <returns>he string representation of the current <see cref="ExternalAccount"/>.</returns>
		public override string ToString()
		{
			return string.Format("[ExternalAccount: AuthProviderCode={0}, ExternalAccountKey={1}, ExternalAccountName={2}, ExternalAccountData={3}], ExternalUserAppKey={4}, CreateStatus={5}]",
				this.AuthProviderCode,
				this.ExternalAccountKey,
				this.ExternalAccountName,
				this.ExternalAccountData,
				this.ExternalUserAppKey,
				this.CreateStatus);
		}
	}
}
