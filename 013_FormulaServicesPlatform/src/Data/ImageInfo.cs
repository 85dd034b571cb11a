namespace Formula.Services.Platform.Data
{
	/// <summary>
	/// 이미지 정보
	/// </summary>
	public class ImageInfo
	{
		/// <summary>
		/// 생성자
		/// </summary>
		public ImageInfo()
		{

		}

		/// <summary>
		/// 생성자
		/// </summary>
		/// <param name="imageUri">imageUri</param>
		public ImageInfo(string? imageUri)
		{
			DefaultImageUri = imageUri;
			LargeImageUri = imageUri;
			MediumImageUri = imageUri;
			SmallImageUri = imageUri;
		}

		/// <summary>
		/// DefaultImageUri
		/// </summary>
		public string DefaultImageUri { get; set; }

		/// <summary>
		/// LargeImageUri
		/// </summary>
		public string LargeImageUri { get; set; }

		/// <summary>
		/// MediumImageUri
		/// </summary>
		public string MediumImageUri { get; set; }

		/// <summary>
		/// SmallImageUri
		/// </summary>
		public string SmallImageUri { get; set; }
	}
}
