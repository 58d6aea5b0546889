/*
 * Achievement kinds. GameAchievementPanel.Show takes one of these to look up its title and body
 * text, and Player keeps one saved int for each member in its achievements array, sized from the
 * count of members.
 */
namespace TimeManagerEngine
{
    public enum AchievementType
    {
        Sinker,
        Gardener,
        Builder,
        EachResource50,
        FirstLantern,
        SecondLantern,
        ThirdLantern,
        FourthLantern,
        FifthLantern,
        SixthLantern,
        SeventhLantern,
        MusicLover,
        Pupil,
        TimeMasters,
        Diplomat,
        AnyResource100,
        Boatman,
        Expert01,
        Expert02,
        Expert03,
        AllTrophies
    }
}
