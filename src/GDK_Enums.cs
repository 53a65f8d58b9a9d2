/// <summary>
/// The game's scenes; each is loaded by its name here.
/// </summary>
public enum Scenes { MainMenu, LoadingScreen, WaveLevel }

/// <summary>
/// The sounds that GDK_SFXController plays, one clip each.
/// </summary>
public enum SoundType { MenusMusic, ButtonPressed }
