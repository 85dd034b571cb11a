using System.Xml;

namespace Formula.Services.Sts.Data
{
	/// <summary>
	/// Provides the information of suspicious (may be malicious user, etc).
	/// </summary>
	public class License
	{
		/// <summary>
		/// Initializes an empty instance of the <see cref="License"/>.
		/// </summary>
		public License()
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="License"/> using deserialization defined by xml.
		/// </summary>
		/// <param name="root">The root node from serialized xml text.</param>
		public License(XmlNode root)
			: this()
		{
			if (root == null)
				throw new System.ArgumentNullException("root");

			// Only direct children are read. Unknown names are ignored, and a later duplicate
			// overwrites the earlier value.
			foreach (XmlNode i in root.ChildNodes)
			{
				if (i.Name == "LicenseId")
					this.LinceseId = long.Parse(i.InnerText);
				else if (i.Name == "Activation")
					this.Activation = bool.Parse(i.InnerText);
			}
		}

		/// <summary>
		/// Gets the license id.
		/// </summary>
		/// <value>
		/// The license id.
		/// </value>
		public long LinceseId
		{
			get;
			protected set;
		}

		/// <summary>
		/// Gets a value indicating whether activation. True means 불량 사용자, false means not.
		/// </summary>
		/// <value>
		/// <c>true</c> if activation; otherwise, <c>false</c>.
		/// </value>
		public bool Activation
		{
			get;
			protected set;
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="obj">The object to compare with the current object.</param>
		/// <returns>
		/// <c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			var compareTo = obj as License;
			if (compareTo == null)
				return false;

			return this.LinceseId == compareTo.LinceseId
				&& this.Activation == compareTo.Activation;
		}

		/// <summary>
		/// Hash function.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			// In an unchecked context the cast keeps only the low 32 bits, so ids 1 and 4294967297
			// hash alike. Equals still tells them apart.
			return this.Activation.GetHashCode() ^ (int)this.LinceseId;
		}

		/// <summary>
		/// Returns a <see cref="System.String" /> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String" /> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return string.Format("[License: LinceseId={0}, Activation={1}]", this.LinceseId, this.Activation);
		}
	}
}
