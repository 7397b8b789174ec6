using System.ComponentModel;

namespace TwitterBootstrapMVC
{
	public enum FileType
	{
		[Description(".csv")]
		CSV,
		[Description("application/vnd.ms-excel")]
		Excel2003_2007,
		[Description("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet")]
		Excel2010,
		[Description("text/plain")]
		TXT,
		[Description("image/*")]
		Image,
		[Description(".png")]
		PNG,
		[Description(".jpg")]
		JPG,
		[Description("text/html")]
		HTML,
        [Description("video/*")]
		Video,
		[Description(".avi")]
		AVI,
		[Description(".mpg")]
		MPG,
		[Description(".mpeg")]
		MPEG,
		[Description(".mp4")]
		MP4,
        [Description("audio/*")]
		Audio,
		[Description(".mp3")]
		MP3,
		[Description(".waw")]
		WAW,
		[Description(".pdf")]
		PDF
	}
}
