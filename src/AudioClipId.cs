/*
 * Ids of the audio clips; GameScene generates one clip for each id.
 */
namespace TimeManagerEngine
{
    public enum AudioClipId
    {
        sound_btn_click,
        sound_humorist_start_walk,
        music_game
    }
}
