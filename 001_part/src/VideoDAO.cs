/// <summary>
/// Values stored in the video table's video_type and scene columns, named as the cover generator
/// reads them. A video's type is a VideoMaker.VideoType and its scene is the Loader.Escenario in
/// which VideoMaker was created.
/// </summary>
public static class VideoDAO
{
	/// <summary>
	/// Video types recorded away from home at the photocall and fair scenes: the vlog (the news of
	/// the event) and the interview of another youtuber (TPlayer.RecordVLog / RecordInterview).
	/// </summary>
	public enum VideoTypes
	{
		VIDEO_GAME_NEWS = (int)VideoMaker.VideoType.Vlog,
		INTERVIEW = (int)VideoMaker.VideoType.Interview
	}

	/// <summary>
	/// Scenes where those videos are recorded; each one has its own cover background.
	/// </summary>
	public enum VideoScenery
	{
		PHOTO_CINE = (int)Loader.Escenario.Photocall_Cine,
		PHOTOGRAPHING_CINE = (int)Loader.Escenario.Photocall_Present,
		ENTERTAINMENT_FAIR_SCENE = (int)Loader.Escenario.Feria1,
		ENTERTAINMENT_FAIR_SCENE_2 = (int)Loader.Escenario.Feria2,
		ENTERTAINMENT_FAIR_SCENE_3 = (int)Loader.Escenario.Feria3
	}
}
