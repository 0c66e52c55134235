namespace DAO
{
	/// <summary>
	/// Names for values kept in the video table, as VideoCaratulaGenerator reads them: the
	/// video_type column holds a VideoMaker.VideoType and the scene column the Loader.Escenario the
	/// video was made in.
	/// </summary>
	public static class VideoDAO
	{
		/// <summary>
		/// Types whose cover shows the place they were recorded in, not a game: the vlog recorded
		/// outside (game news from a fair or a premiere) and the interview.
		/// </summary>
		public enum VideoTypes
		{
			VIDEO_GAME_NEWS = 1, // VideoMaker.VideoType.Vlog
			INTERVIEW = 3 // VideoMaker.VideoType.Interview
		}

		public enum VideoScenery
		{
			PHOTO_CINE = 15, // Loader.Escenario.Photocall_Cine
			PHOTOGRAPHING_CINE = 16, // Loader.Escenario.Photocall_Present
			ENTERTAINMENT_FAIR_SCENE = 8, // Loader.Escenario.Feria1
			ENTERTAINMENT_FAIR_SCENE_2 = 9, // Loader.Escenario.Feria2
			ENTERTAINMENT_FAIR_SCENE_3 = 10 // Loader.Escenario.Feria3
		}
	}
}
