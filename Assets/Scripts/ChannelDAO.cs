/*
 * Keeps the player's channels for the current savegame in memory and answers SQL queries about
 * every channel and video in that savegame. It also advances subscriber decay for the player and
 * simulated growth for other youtubers' channels. Init fills a per-type dictionary and a compact
 * array from the database, and createChannel appends to both. Save, getChannelsList,
 * updateSubscribersStatus, getChannel(id), updateChannelsStats and UpdateDailyChannelStats read
 * that cache, so Init normally runs first. Save, createChannel and updateSubscribersStatus set the
 * ChannelStatsNeedsUpdate flag. updateChannelsStats then recomputes the shared totals once, and
 * GetStatusString reads them.
 */
using UnityEngine;
using System.Collections.Generic;
using DAO;
using static VideoMaker;

public class ChannelDAO
{

    /// <summary>
    /// Pool used by both GetRandomChannelName overloads. Some entries appear more than once, and
    /// the shown code never checks a picked name against existing channels, so two channels can end
    /// up with the same name.
    /// </summary>
    private static string[] randomNames = new string[] { "CowardlyTuber", "SharpShows" , "ActuallyTv" , "MadlyVlogger" , "LanguidDirector"
        , "NineVids" , "High-pitchedTelevision" , "GeneralChannel" , "DeadpanPictures" , "HushedProgram"
        , "ThirdBroadcast" , "BigFilms" , "HulkingVideos" , "ScreechingTuber" , "MoaningShows"
        , "ThankfulTv" , "TypicalVlogger" , "ConsciousDirector" , "SuccinctVids" , "GrumpyTelevision"
        , "WaggishChannel" , "LittlePictures" , "TellingProgram" , "ObtainableBroadcast" , "CoherentFilms"
        , "RedVideos" , "MarkedTuber" , "SteadyShows" , "SqueamishTv" , "FamousVlogger"
        , "TediousDirector" , "TruthfulVids" , "SincereTelevision" , "AbusiveChannel" , "MaturePictures"
        , "ShortProgram" , "SilentTelecast" , "NeedyBroadcast" , "CaringFilms" , "GracefulVideos"
        , "UnusualTuber" , "ChunkyShows" , "DraconianTv" , "DullVlogger" , "GlibDirector"
        , "ProbableVids" , "HorribleTelevision" , "HalfChannel" , "AccessiblePictures" , "RuthlessTuber"
        , "FretfulShows" , "QuizzicalTv" , "OverconfidentVlogger" , "JuicyDirector" , "BraveVids"
        , "ImminentTelevision" , "FranticChannel" , "UselessPictures" , "OverratedProgram" , "YummyBroadcast"
        , "DeliciousFilms" , "RabidVideos" , "PerpetualTuber" , "EnormousShows" , "GiftedTv"
        , "StandingVlogger" , "OutgoingDirector" , "TidyVids" , "FuturisticTelevision" , "Ill-informedChannel"
        , "PatheticPictures" , "EmptyProgram" , "CharmingBroadcast" , "VerdantFilms" , "FierceVideos"
        , "UtopianTuber" , "AutomaticShows" , "HelpfulTv" , "FrighteningVlogger" , "DirefulDirector"
        , "TriteVids" , "ExultantTelevision" , "MundaneChannel" , "NextPictures" , "MessyTuber"
        , "DifferentShows" , "ForegoingTv" , "SpiritualVlogger" , "AbjectDirector" , "DivergentVids"
        , "SupremeTelevision" , "ReflectiveChannel" , "InvinciblePictures" , "SkillfulProgram" , "HospitableBroadcast"
        , "DryFilms" , "FoolishVideos" , "SteadfastTuber" , "ClassyShows" , "GrayTv"
        , "ComfortableVlogger" , "ImportedDirector" , "CreepyVids" , "BrownTelevision" , "ShallowChannel"
        , "SeparatePictures" , "FourProgram" , "HatefulBroadcast" , "EndurableFilms" , "FaintVideos"
        , "RusticTuber" , "MiscreantShows" , "DynamicTv" , "AttractiveVlogger" , "ReconditeDirector"
        , "DangerousVids" , "ShinyTelevision" , "DirtyChannel" , "BashfulPictures" , "GlamorousProgram"
        , "UttermostTelecast" , "AnnoyingBroadcast" , "SmilingFilms" , "AlcoholicVideos" , "ScaredTuber"
        , "ShrillShows" , "FlakyTv" , "CruelVlogger" , "FabulousDirector" , "SpikyVids"
        , "AmbiguousTelevision" , "NarrowChannel" , "NeighborlyPictures" , "OmniscientTuber" , "CrowdedShows"
        , "SeriousTv" , "DepressedVlogger" , "LethalDirector" , "HaplessVids" , "AdhocTelevision"
        , "CoolChannel" , "VictoriousPictures" , "FullProgram" , "AwareBroadcast" , "DevilishFilms"
        , "GloriousVideos" , "AmusingTuber" , "ValuableShows" , "NaughtyTv" , "CowardlyVlogger"
        , "SharpDirector" , "ActuallyVids" , "MadlyTelevision" , "LanguidChannel" , "NinePictures"
        , "High-pitchedProgram" , "GeneralBroadcast" , "DeadpanFilms" , "HushedVideos" , "ThirdTuber"
        , "BigShows" , "HulkingTv" , "ScreechingVlogger" , "MoaningDirector" , "ThankfulVids"
        , "TypicalTelevision" , "ConsciousChannel" , "SuccinctPictures" , "GrumpyProgram" , "WaggishTelecast"
        , "LittleBroadcast" , "TellingFilms" , "ObtainableVideos" , "CoherentTuber" , "RedShows"
        , "MarkedTv" , "SteadyVlogger" , "SqueamishDirector" , "FamousVids" , "TediousTelevision"
        , "TruthfulChannel" , "SincerePictures" , "StormyTuber" , "RemarkableShows" , "SpookyTv"
        , "StripedVlogger" , "DebonairDirector" , "MarriedVids" , "CondemnedTelevision" , "UsedChannel"
        , "CulturedPictures" , "EvenProgram" , "GreenBroadcast" , "ThoughtlessFilms" , "SparklingVideos"
        , "FeebleTuber" , "EqualShows" , "LaboredTv" , "RareVlogger" , "PossibleDirector"
        , "FadedVids" , "GustyTelevision" , "FantasticChannel" , "LiteratePictures" , "EatableProgram"
        , "BoorishBroadcast" , "FlawlessFilms" , "LegalVideos" , "JoyousTuber" , "CrazyShows"
        , "SuccessfulTv" , "PermissibleVlogger" , "AbortiveDirector" , "GullibleVids" , "MagentaTelevision"
        , "HystericalChannel" , "FallaciousPictures" , "TabooProgram" , "SolidTelecast" , "LivelyBroadcast"
        , "HideousFilms" , "MaddeningVideos" , "FreezingTuber" , "ObeseShows" , "AmbitiousTv"
        , "PoliticalVlogger" , "LovelyDirector" , "FlippantVids" , "PicayuneTelevision" , "Well-madeChannel"
        , "BlushingPictures" , "UnusedTuber" , "EducatedShows" , "EarthyTv" , "IllegalVlogger"
        , "AcridDirector" , "CommonVids" , "AddictedTelevision" , "QuestionableChannel" , "LushPictures"
        , "TrashyProgram" , "PrettyBroadcast" , "FilthyFilms" , "MountainousVideos" , "PrivateTuber"
        , "CuteShows" , "MarvelousTv" , "SourVlogger" , "UnbecomingDirector" , "ShyVids"
        , "LastTelevision" , "GorgeousChannel" , "RebelPictures" , "HandyProgram" , "AgreeableBroadcast"
        , "MagnificentFilms" , "WorkableVideos" , "GreyTuber" , "DisastrousShows" , "SkinnyTv"
        , "FrightenedVlogger" , "ZestyDirector" , "HeadyVids" , "Well-to-doTelevision" , "BadChannel"
        , "NauseatingPictures" , "RitzyProgram" , "BoredTelecast" , "BentBroadcast" , "UnsuitableFilms"
        , "DecorousVideos" , "DiscreetTuber" , "RomanticShows" , "PetiteTv" , "VersedVlogger"
        , "EnergeticDirector" , "AbrasiveVids" , "UnhealthyTelevision" , "RoastedChannel" , "VigorousPictures"
        , "FastTuber" , "FlutteringShows" , "PlausibleTv" , "SuperVlogger" , "RobustDirector"
        , "AwfulVids" , "GapingTelevision" , "LargeChannel" , "SorePictures" , "DazzlingProgram"
        , "PurpleBroadcast" , "GrouchyFilms" , "WorthlessVideos" , "DispensableTuber" , "UnarmedShows"
        , "OrdinaryTv" , "DelicateVlogger" , "AcousticDirector" , "AssortedVids" , "LoutishTelevision"
        , "BelligerentChannel" , "GainfulPictures" , "HighProgram" , "ShiveringBroadcast" , "JumpyFilms"
        , "AmusedVideos" , "DidacticTuber" , "DetailedShows" , "HarmoniousTv" , "BlueVlogger"
        , "FascinatedDirector" , "JudiciousVids" , "PhysicalTelevision" , "MiniatureChannel" , "BumpyPictures"
        , "OpenProgram" , "ElectricTelecast" , "KaputBroadcast" , "JollyFilms" , "HistoricalVideos"
        , "PhobicTuber" , "ClosedShows" , "SmallTv" , "PanoramicVlogger" , "AggressiveDirector"
        , "PleasantVids" , "GiganticTelevision" , "AxiomaticChannel" , "ExclusivePictures" , "DefeatedTuber"
        , "CheapShows" , "UnbiasedTv" , "DeliciousTuber" , "RabidShows" , "PerpetualTv"
        , "EnormousVlogger" , "GiftedDirector" , "StandingVids" , "OutgoingTelevision" , "TidyChannel"
        , "FuturisticPictures" , "Ill-informedProgram" , "PatheticBroadcast" , "EmptyFilms" , "CharmingVideos"
        , "VerdantTuber" , "FierceShows" , "UtopianTv" , "AutomaticVlogger" , "HelpfulDirector"
        , "FrighteningVids" , "DirefulTelevision" , "TriteChannel" , "ExultantPictures" , "MundaneProgram"
        , "NextBroadcast" , "DoubtfulFilms" , "SameVideos" , "FortunateTuber" , "TestyShows"
        , "DependentTv" , "WideVlogger" , "GaudyDirector" , "MilkyVids" , "DeterminedTelevision"
        , "GratisChannel" , "LamePictures" , "BrokenProgram" , "CurlyTelecast" , "Wide-eyedBroadcast"
        , "AbashedFilms" , "PublicVideos" , "FlimsyTuber" , "SuperficialShows" , "GabbyTv"
        , "AblazeVlogger" , "CuriousDirector" , "CalculatingVids" , "IcyTelevision" , "PreviousChannel"
        , "PushyPictures" , "PetiteTuber" , "SpottyShows" , "UbiquitousTv" , "BustlingVlogger"
        , "WryDirector" , "SquealingVids" , "AdhesiveTelevision" , "HissingChannel" , "SloppyPictures"
        , "HangingProgram" , "FumblingBroadcast" , "BriefFilms" , "LeanVideos" , "GiantTuber"
        , "CapriciousShows" , "UniqueTv" , "ObeisantVlogger" , "VacuousDirector" , "AloofVids"
        , "PreciousTelevision" , "DefectiveChannel" , "VastPictures" , "AheadProgram" , "ResonantBroadcast"
        , "ThreeFilms" , "TanVideos" , "Teeny-tinyTuber" , "ResoluteShows" , "VengefulTv"
        , "SpotlessVlogger" , "GoodDirector" , "CravenVids" , "EquableTelevision" , "BrightChannel"
        , "GreedyPictures" , "KnowledgeableProgram" , "CooingTelecast" , "VioletBroadcast" , "ToughFilms"
        , "LuckyVideos" , "DeepTuber" , "PaleShows" , "EminentTv" , "EvasiveVlogger"
        , "Second-handDirector" , "SickVids" , "ExcitingTelevision" , "AshamedChannel" , "DysfunctionalPictures"
        , "TackyTuber" , "DiligentShows" , "SpiffyTv" , "LackadaisicalVlogger" , "SnottyDirector"
        , "MelodicVids" , "TinyTelevision" , "MessyChannel" , "DifferentPictures" , "ForegoingProgram"
        , "SpiritualBroadcast" , "AbjectFilms" , "DivergentVideos" , "SupremeTuber" , "ReflectiveShows"
        , "InvincibleTv" , "SkillfulVlogger" , "HospitableDirector" , "DryVids" , "FoolishTelevision"
        , "SteadfastChannel" , "ClassyPictures" , "GrayProgram" , "ComfortableBroadcast" , "ImportedFilms"
        , "CreepyVideos" , "BrownTuber" , "ShallowShows" , "SeparateTv" , "FourVlogger"
        , "HatefulDirector" , "EndurableVids" , "FaintTelevision" , "RusticChannel" , "MiscreantPictures"
        , "DynamicProgram" , "AttractiveTelecast" , "ReconditeBroadcast" , "DangerousFilms" , "ShinyVideos"
        , "DirtyTuber" , "BashfulShows" , "GlamorousTv" , "UttermostVlogger" , "AnnoyingDirector"
        , "SmilingVids" , "AlcoholicTelevision" , "ScaredChannel" , "ShrillPictures" , "GeneralTuber"
        , "DeadpanShows" , "HushedTv" , "ThirdVlogger" , "BigDirector" , "HulkingVids"
        , "ScreechingTelevision" , "MoaningChannel" , "ThankfulPictures" , "TypicalProgram" , "ConsciousBroadcast"
        , "SuccinctFilms" , "GrumpyVideos" , "WaggishTuber" , "LittleShows" , "TellingTv"
        , "ObtainableVlogger" , "CoherentDirector" , "RedVids" , "MarkedTelevision" , "SteadyChannel"
        , "SqueamishPictures" , "FamousProgram" , "TediousBroadcast" , "TruthfulFilms" , "SincereVideos"
        , "AbusiveTuber" , "MatureShows" , "ShortTv" , "SilentVlogger" , "NeedyDirector"
        , "CaringVids" , "GracefulTelevision" , "UnusualChannel" , "ChunkyPictures" , "DraconianProgram"
        , "DullTelecast" , "GlibBroadcast" , "ProbableFilms" , "HorribleVideos" , "HalfTuber"
        , "AccessibleShows" , "GlossyTv" , "NosyVlogger" , "WittyDirector" , "OverjoyedVids"
        , "WickedTelevision" , "ProudChannel" , "UnadvisedPictures" , "ThunderingTuber" , "RightShows"
        , "PetiteTv" , "SpottyVlogger" , "UbiquitousDirector" , "BustlingVids" , "WryTelevision"
        , "SquealingChannel" , "AdhesivePictures" , "HissingProgram" , "SloppyBroadcast" , "HangingFilms"
        , "FumblingVideos" , "BriefTuber" , "LeanShows" , "GiantTv" , "CapriciousVlogger"
        , "UniqueDirector" , "ObeisantVids" , "VacuousTelevision" , "AloofChannel" , "PreciousPictures"
        , "DefectiveProgram" , "VastBroadcast" , "AheadFilms" , "ResonantVideos" , "ThreeTuber"
        , "TanShows" , "Teeny-tinyTv" , "ResoluteVlogger" , "VengefulDirector" , "SpotlessVids"
        , "GoodTelevision" , "CravenChannel" , "EquablePictures" , "BrightProgram" , "GreedyTelecast"
        , "KnowledgeableBroadcast" };
    /// <summary>
    /// The numeric values are what gets stored in the channel type column and cast back in Init and
    /// updateAIChannel. updateAIChannel also uses them as list indexes, so they must stay
    /// contiguous from 0.
    /// </summary>
    public enum ChannelType
    {
        Gaming,
        Fashion,
        Life,
        Gastronomy,
        Music
    }

    /// <summary>
    /// There are five numbered fields per audience dimension (Seriuous, Know, Age, Sex) and five
    /// fan-state strings in GetStatusString, one for each segment.
    /// </summary>
    public const int AUDIENCE_SEGMENTS = 5;

    /// <summary>
    /// Holds the player's channels keyed by type, at most one channel per type. It is filled by
    /// Init and createChannel.
    /// </summary>
    private static Dictionary<ChannelType, Channel> myChannels;
    /// <summary>
    /// Holds the same channels as myChannels as a gap-free array: first in type order from Init,
    /// then in creation order. Loops and id lookups use this array instead of the dictionary.
    /// </summary>
    private static Channel[] _myChannelsArray;

    /// <summary>
    /// Set only in Init, as the number of unresolved strikes summed over every channel row loaded.
    /// </summary>
    public static int num_strikes = 0;
    /// <summary>
    /// Subscriber-weighted average of channel Status, recomputed by updateChannelsStats.
    /// </summary>
    public static float average_status = 0;
    public static long total_views = 0;
    public static long total_subscribers = 0;
    /// <summary>
    /// Dirty flag that starts true, so the first updateChannelsStats call computes the totals.
    /// </summary>
    public static bool ChannelStatsNeedsUpdate = true;

    public static void Init()
    {
        // Discards any previous cache so that loading another savegame or youtuber does not mix
        // channels.
        myChannels = new Dictionary<ChannelType, Channel>();

        Channels channels = new Channels();
        num_strikes = 0;
        // Sorting by type means the first row of each type wins the dictionary slot when the
        // database holds duplicates.
        channels.GetBySqlStatement("select * from channel where id_savegame={0} and id_youtuber={1}  order by type asc",
                Engine.GetSavegame(), Engine.Get().youtuber.GetID());
        _myChannelsArray = new Channel[channels.Count];

        for (int i = 0; i < channels.Count; i++)
        {
            ChannelType type = (ChannelType)(int)channels[i].Type;
            // A second row with an already-cached type is skipped, leaving its array slot null.
            // For example, rows of types 0, 0 and 2 give [c0, null, c2], which becomes [c0, c2].
            if (!myChannels.ContainsKey(type))
            {
                myChannels.Add(type, channels[i]);
                _myChannelsArray[i] = channels[i];
            }
            // Strikes are counted for every row, including duplicate-type rows that were left out
            // of the cache.
            num_strikes += ChannelDAO.GetStrikedVideos(channels[i].Id).Count;
        }
        _myChannelsArray = System.Array.FindAll(_myChannelsArray, ch => ch != null);
    }

    public static void Save()
    {
        // Before Init has run there is nothing cached to persist.
        if (_myChannelsArray == null)
        {
            return;
        }
        for (int i = 0; i < _myChannelsArray.Length; i++)
        {
            _myChannelsArray[i].Save();
        }
        //CACHE: Forzamos la siguiente actualización en el frame siguiente
        ChannelStatsNeedsUpdate = true;
    }

    public static Videos GetStrikedVideos(long id_channel)
    {
        Videos list = new Videos();
        // Selects videos with a positive strike whose strike_fixed is still below 3. The savegame
        // is not filtered here; only the channel id narrows the rows.
        list.GetBySqlStatement("select * from video where strike>0 and strike_fixed<" + 3 + " and id_channel={0}", id_channel);
        return list;
    }

    public static string GetRandomChannelName()
    {
        string[] names = randomNames;
        return names[MathFuncs.RandomRange(0, names.Length)];
    }

    public static string GetRandomChannelName(Youtuber yt, ChannelType t)
    {
        string[] names = randomNames;
        string text = string.Empty;
        // Picks one pool entry, the same way as the parameterless overload.
        text += names[MathFuncs.RandomRange(0, names.Length)];

        return text;
    }

    public static Channel createChannel(ChannelType t, MarketData.MarketLanguages l, long id_youtuber, string name, int random_values = 0)
    {
        Channel c = new Channel();
        c.Name = name;
        c.Type = (int)t;
        // A positive random_values scales the starting numbers. With 4, Unity's integer
        // Random.Range gives Views in [2000, 4000) and Subscribers in [20, 400).
        if (random_values > 0)
        {
            c.Views = UnityEngine.Random.Range(random_values * 500, random_values * 1000);
            c.Subscribers = UnityEngine.Random.Range(random_values * 5, random_values * 100);
        }
        else
        {
            c.Views = 0;
            c.Subscribers = 0;
        }
        // New channels start at mid Status and a full Video_needed countdown, which
        // updateSubscribersStatus drains.
        c.Status = 50;
        c.Video_needed = 100;
        c.Id_savegame = Engine.GetSavegame();
        c.Language = (long)l;
        // All twenty audience-segment counters start at zero, and the inc* helpers accumulate into
        // them later.
        c.Seriuous0 = 0;
        c.Seriuous1 = 0;
        c.Seriuous2 = 0;
        c.Seriuous3 = 0;
        c.Seriuous4 = 0;
        c.Know0 = 0;
        c.Know1 = 0;
        c.Know2 = 0;
        c.Know3 = 0;
        c.Know4 = 0;
        c.Age0 = 0;
        c.Age1 = 0;
        c.Age2 = 0;
        c.Age3 = 0;
        c.Age4 = 0;
        c.Sex0 = 0;
        c.Sex1 = 0;
        c.Sex2 = 0;
        c.Sex3 = 0;
        c.Sex4 = 0;
        c.Id_youtuber = id_youtuber;
        c.Num_videos = 0;
        // Without a running game engine, for example during setup, the creation day falls back to
        // 0.
        if (Game.instance != null && Game.instance.GetEngine() != null)
        {
            c.Creation_date = Game.instance.GetEngine().current_day;
        }
        else
        {
            c.Creation_date = 0;
        }
        // The row is written to the database whether or not the channel enters the in-memory cache
        // below.
        c.Save();
        ChannelStatsNeedsUpdate = true;
        // createChannel can run before Init, so the dictionary may still be null here.
        if (myChannels == null)
        {
            myChannels = new Dictionary<ChannelType, Channel>();
        }
        // Only the current player's channels are cached. A player channel whose type is already
        // cached is still saved, but getChannel(type) and the array will not contain it.
        if (id_youtuber == Engine.Get().youtuber.GetID())
        {
            if (!myChannels.ContainsKey(t))
            {
                myChannels.Add(t, c);
                // Grows the array by one slot and handles a null array, as left when Init has not
                // run.
                int n = _myChannelsArray == null ? 0 : _myChannelsArray.Length;
                System.Array.Resize(ref _myChannelsArray, n + 1);
                _myChannelsArray[n] = c;
            }
        }
        return c;
    }

    public static string GetStatusString(Channel channel)
    {
        int totalSegments = AUDIENCE_SEGMENTS;
        // The result depends on the cached average_status, not on the channel argument. With an
        // average of 63: 0.63 × 5 = 3.15, floored to 3, which gives "_fans_state_4". The clamp
        // keeps 100 at segment 4.
        int segment = (int)Mathf.Clamp(Mathf.Floor((ChannelDAO.average_status / 100) * totalSegments), 0, totalSegments - 1);

        // With no subscribers the segment becomes 5, which matches none of the checks below, so an
        // empty string is returned.
        if (ChannelDAO.total_subscribers == 0)
        {
            segment = totalSegments;
        }


        if (segment == 0) { return LocaleManager.getLiteral("_fans_state_1"); }
        if (segment == 1) { return LocaleManager.getLiteral("_fans_state_2"); }
        if (segment == 2) { return LocaleManager.getLiteral("_fans_state_3"); }
        if (segment == 3) { return LocaleManager.getLiteral("_fans_state_4"); }
        if (segment == 4) { return LocaleManager.getLiteral("_fans_state_5"); }
        return string.Empty;
    }

    /// <summary>
    /// Maps index 0–4 to the numbered field. Any other index reads as 0.
    /// </summary>
    public static long getChannelSerious(Channel channel, int i)
    {
        if (i == 0) { return channel.Seriuous0; }
        if (i == 1) { return channel.Seriuous1; }
        if (i == 2) { return channel.Seriuous2; }
        if (i == 3) { return channel.Seriuous3; }
        if (i == 4) { return channel.Seriuous4; }
        return 0;
    }

    public static long getChannelKnow(Channel channel, int i)
    {
        if (i == 0) { return channel.Know0; }
        if (i == 1) { return channel.Know1; }
        if (i == 2) { return channel.Know2; }
        if (i == 3) { return channel.Know3; }
        if (i == 4) { return channel.Know4; }
        return 0;
    }

    public static long getChannelAge(Channel channel, int i)
    {
        if (i == 0) { return channel.Age0; }
        if (i == 1) { return channel.Age1; }
        if (i == 2) { return channel.Age2; }
        if (i == 3) { return channel.Age3; }
        if (i == 4) { return channel.Age4; }
        return 0;
    }

    public static long getChannelSex(Channel channel, int i)
    {
        if (i == 0) { return channel.Sex0; }
        if (i == 1) { return channel.Sex1; }
        if (i == 2) { return channel.Sex2; }
        if (i == 3) { return channel.Sex3; }
        if (i == 4) { return channel.Sex4; }

        return 0;
    }

    /// <summary>
    /// Adds inc to the numbered field. An index outside 0–4 changes nothing.
    /// </summary>
    public static void incChannelSerious(Channel channel, int i, long inc)
    {
        if (i == 0) { channel.Seriuous0 += inc; return; }
        if (i == 1) { channel.Seriuous1 += inc; return; }
        if (i == 2) { channel.Seriuous2 += inc; return; }
        if (i == 3) { channel.Seriuous3 += inc; return; }
        if (i == 4) { channel.Seriuous4 += inc; return; }
    }

    public static void incChannelKnow(Channel channel, int i, long inc)
    {
        if (i == 0) { channel.Know0 += inc; return; }
        if (i == 1) { channel.Know1 += inc; return; }
        if (i == 2) { channel.Know2 += inc; return; }
        if (i == 3) { channel.Know3 += inc; return; }
        if (i == 4) { channel.Know4 += inc; return; }
    }

    public static void incChannelAge(Channel channel, int i, long inc)
    {
        if (i == 0) { channel.Age0 += inc; return; }
        if (i == 1) { channel.Age1 += inc; return; }
        if (i == 2) { channel.Age2 += inc; return; }
        if (i == 3) { channel.Age3 += inc; return; }
        if (i == 4) { channel.Age4 += inc; return; }
    }

    public static void incChannelSex(Channel channel, int i, long inc)
    {
        if (i == 0) { channel.Sex0 += inc; return; }
        if (i == 1) { channel.Sex1 += inc; return; }
        if (i == 2) { channel.Sex2 += inc; return; }
        if (i == 3) { channel.Sex3 += inc; return; }
        if (i == 4) { channel.Sex4 += inc; return; }
    }


    public static Channels getOthersChannelsList()
    {
        Channels channels = new Channels();
        // Covers every channel in the savegame that does not belong to the player, across all
        // other youtubers.
        channels.GetBySqlStatement("select * from channel where id_savegame={0} and id_youtuber!={1} order by type asc",
                Engine.GetSavegame(), Engine.Get().youtuber.GetID());
        return channels;
    }

    public static List<Channel> getChannelsList()
    {
        // Returns a copy, so callers can change the list without touching the cache. Constructing
        // a List from a null array throws if Init and createChannel have never run.
        return new List<Channel>(_myChannelsArray);
    }

    public static Channels getChannelsList(long youtuberID)
    {
        Channels channels = new Channels();
        channels.GetBySqlStatement("select * from channel where id_savegame={0} and id_youtuber={1} order by type asc",
                Engine.GetSavegame(), youtuberID);
        return channels;
    }

    public static Channel getBestChannelYoutuber(long youtuberID)
    {
        Channels channels = new Channels();
        // Sorting by subscribers descending puts the youtuber's largest channel first. null is
        // returned when the youtuber has no channels.
        channels.GetBySqlStatement("select * from channel where id_savegame={0} and id_youtuber={1} order by subscribers desc",
                Engine.GetSavegame(), youtuberID);
        if (channels.Count > 0)
        {
            return channels[0];
        }

        return null;
    }

    public static Dictionary<long, Channel> getAllBestChannels()
    {
        // Keeps one channel per youtuber. A later row replaces the stored one only with strictly
        // more subscribers, so on a tie the first row read wins.
        Dictionary<long, Channel> bestChannels = new Dictionary<long, Channel>();
        Channels channels = new Channels();
        channels.GetBySqlStatement("select * from channel where id_savegame={0}", Engine.GetSavegame());

        for (int i = 0; i < channels.Count; i++)
        {
            if (bestChannels.ContainsKey(channels[i].Id_youtuber))
            {
                if (bestChannels[channels[i].Id_youtuber].Subscribers < channels[i].Subscribers)
                {
                    bestChannels[channels[i].Id_youtuber] = channels[i];
                }
            }
            else
            {
                bestChannels.Add(channels[i].Id_youtuber, channels[i]);
            }
        }

        return bestChannels;
    }

    public static long GetYoutuberAtRanking(int position)
    {
        Channels channels = new Channels();
        // position is 1-based and becomes a 0-based offset, so position 3 skips two rows. The
        // result is 0 when the position is past the last channel.
        channels.GetBySqlStatement("select * from channel where id_savegame={0} order by subscribers desc limit 1 offset " + (position - 1),
                Engine.GetSavegame());
        if (channels != null && channels.Count > 0)
        {
            return channels[0].Id_youtuber;
        }

        return 0;
    }

    public static Channels getRankingChannels()
    {
        Channels channels = new Channels();
        channels.GetBySqlStatement("select * from channel where id_savegame={0} order by subscribers desc",
                Engine.GetSavegame());
        return channels;
    }

    public static Channels GetBestChannelsList(int fromPos, int length)
    {
        // Negative starts are clamped to 0. "limit a,b" means skip a rows and take b, so fromPos
        // 10 with length 5 returns rows 11–15.
        if (fromPos < 0)
        {
            fromPos = 0;
        }
        Channels channels = new Channels();
        channels.GetBySqlStatement("select * from channel where id_savegame={0} order by subscribers desc limit " + fromPos + "," + length,
                Engine.GetSavegame());
        return channels;
    }

    public static int GetRanking(Youtuber y)
    {
        int num = 0;
        Channel bestC = getBestChannelYoutuber(y.Id);
        if (bestC != null)
        {
            Channels channels = new Channels();
            // The count is aliased as num_videos so it lands in a field of the Channel row. Every
            // channel with more subscribers counts, including several channels from one youtuber.
            channels.GetBySqlStatement("select count(*) as num_videos from channel where id_savegame={0} and subscribers>{1}",
                    Engine.GetSavegame(), bestC.Subscribers);
            if (channels.Count > 0)
            {
                // Rank is one more than the number of channels ahead. For example, 2 channels
                // above a best channel of 5000 gives rank 3; equal subscriber counts share a rank.
                // The method returns 0 when the youtuber has no channel.
                num = (int)channels[0].Num_videos + 1;
            }
        }
        return num;
    }

    public static void updateSubscribersStatus(int savegame, long id_youtuber, float delta_time)
    {
        for (int i = 0; i < _myChannelsArray.Length; i++)
        {
            Channel channel = _myChannelsArray[i];
            // Channels without subscribers neither decay nor get saved here.
            if (channel.Subscribers > 0)
            {
                // The countdown drains 25 per unit of delta_time, so a full 100 reaches 0 after 4
                // units and the penalty below fires.
                channel.Video_needed -= 25f * delta_time;
                channel.Video_needed = Mathf.Clamp(channel.Video_needed, 0, 100);
                if (channel.Video_needed == 0)
                {
                    // Each time the countdown runs out, Status drops by 10 and the countdown
                    // restarts at 100.
                    channel.Status -= 10;
                    channel.Status = Mathf.Clamp(channel.Status, 0, 100);
                    channel.Video_needed = 100;
                    // The loss is 5% of subscribers per unit of time, scaled by the part of Status
                    // missing from 100. With 1000 subscribers, delta_time 0.02 and Status 40: 50 ×
                    // 0.02 × 0.6 = 0.6.
                    float unSubscribersPerSecond = (channel.Subscribers * 5f) / 100f;
                    float unSubscribers = unSubscribersPerSecond * delta_time;

                    float factor_lose = unSubscribers * (100f - channel.Status) / 100f;
                    // Losses between 0.4 and 1 are raised to 1, so small channels still lose
                    // someone. Losses of 0.4 or less round to 0 and produce only the warning
                    // alert.
                    if (factor_lose < 1f && factor_lose > 0.4f)
                    {
                        factor_lose = 1f;
                    }

                    long unSubscribersRound = (int)Mathf.Round(factor_lose);
                    if (unSubscribersRound >= 1)
                    {
                        UIController.instance.uiGame.uiRec.ShowChannelAlert("subscribers_message_unsubscribing");
                    }
                    else
                    {
                        UIController.instance.uiGame.uiRec.ShowChannelAlert("subscribers_message_warning");
                    }

                    channel.Subscribers -= unSubscribersRound;
                }


                // Runs for every channel with subscribers on every call, not only when a penalty
                // fired, so updateChannelsStats recomputes on each such call.
                channel.Save();
                ChannelStatsNeedsUpdate = true;
            }
        }
    }

    public static Channel getChannel(long id)
    {
        // Searches only the player's cached channels.
        for (int i = 0; i < _myChannelsArray.Length; i++)
        {
            if (_myChannelsArray[i].Id == id)
            {
                return _myChannelsArray[i];
            }
        }

        return null;
    }

    public static Channel getChannel(ChannelType t)
    {
        // Reads the player's cache, which holds at most one channel per type. Calling this before
        // Init or createChannel throws, because the dictionary is null.
        if (myChannels.ContainsKey(t))
        {
            return myChannels[t];
        }
        return null;
    }

    public static Channel getChannel(ChannelType t, long id_youtuber)
    {
        Channels channels = new Channels();
        // Queries the database for any youtuber's channel and returns the first matching row, or
        // null when none matches.
        channels.GetBySqlStatement("select * from channel where type={0} and id_savegame={1} and id_youtuber={2}", (int)t, Engine.GetSavegame(),
                id_youtuber);
        if (channels.Count > 0)
        {
            return channels[0];
        }

        return null;
    }
    public static Dictionary<KeyValuePair<long, VideoType>, long> GetGlobalVideosDone()
    {
        Videos list = new Videos();
        // Counts published videos (status above 0) per game and video type, only for games listed
        // in gaming_game_owned for this savegame. The count is aliased as views so it arrives in
        // Video.Views.
        list.GetBySqlStatement("select extra_id,video_type,count(*) as views from video where id_savegame={0} and status > 0 and extra_id in (select id_game from gaming_game_owned where id_savegame={0}) group by extra_id,video_type;",
            Engine.GetSavegame());

        Dictionary<KeyValuePair<long, VideoType>, long> vds =
            new Dictionary<KeyValuePair<long, VideoType>, long>();
        VideoType videoType;
        foreach (Video video in list)
        {
            videoType = (VideoType)(int)video.Video_type;
            // The group by clause makes each (game, type) pair unique, so Add does not meet a
            // duplicate key.
            vds.Add(new KeyValuePair<long, VideoType>(video.Extra_id, videoType), video.Views);

        }

        return vds;
    }

    public static int GetNumberGamingVideosDone(long id_channel, int id_game, VideoType type)
    {
        Videos list = new Videos();

        // Counts by loading all matching rows and taking their number.
        list.GetBySqlStatement("select * from video where id_savegame={0} and id_channel={1} and extra_id={2} and video_type={3}",
                Engine.GetSavegame(), id_channel, id_game, (int)type);
        return list.Count;
    }
    public static int GetNumberVideosDonePerGame(long id_channel, int id_game)
    {
        Videos list = new Videos();
        // Counts this channel's videos about the game, excluding rows whose video_type equals 10.
        list.GetBySqlStatement("select * from video where id_savegame={0} and id_channel={1} and extra_id={2} and video_type!={3}",
                Engine.GetSavegame(), id_channel, id_game, 10);
        return list.Count;
    }


    public static void updateChannelsStats()
    {
        // Skips all work when nothing has changed since the last recomputation.
        if (ChannelStatsNeedsUpdate)
        {
            // Totals are recomputed only when engine and savegame data exist. The narrative checks
            // and the flag reset below run either way.
            if (Game.instance != null && Engine.Get() != null && Engine.Get().savegameData != null)
            {
                average_status = 0f;
                total_views = 0;
                total_subscribers = 0;
                for (int i = 0; i < _myChannelsArray.Length; i++)
                {
                    total_views += _myChannelsArray[i].Views;
                    total_subscribers += _myChannelsArray[i].Subscribers;
                    // Status is weighted by subscribers. A channel with 1000 subscribers at 80 and
                    // one with 3000 at 40 give (80000 + 120000) / 4000 = 50.
                    average_status += _myChannelsArray[i].Subscribers * _myChannelsArray[i].Status;
                }
                if (total_subscribers == 0)
                {
                    average_status = 0f;
                }
                else
                {
                    average_status /= total_subscribers;
                }
            }

            // Narrative steps are rechecked whenever channel stats may have moved.
            Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa1_Encargo);
            Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa2_EventoblackBerry);
            Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa2_MasEspacio);
            Engine.Get().narrativa.CheckEmpezarPaso(Narrativa.EPaso.Casa4_Cambiar);
            //CACHE: Esto es para no tener que recalcular la media en los frames siguientes todo el rato
            ChannelStatsNeedsUpdate = false;
        }

    }

    public static void updateAIChannel(Channel channel, float current_date)
    {
        // Most calls return here. A channel only grows when the roll is 0.
        int r = MathFuncs.RandomRange(0, 4);
        if (r != 0)
            return;

        Youtuber y = YoutuberDAO.GetYoutuber((int)channel.Id_youtuber);
        int skill = (int)YoutuberController.getYoutuberChannelLevel(y, (ChannelType)(int)channel.Type);

        // Views scale with the youtuber's level for this channel type. Skill 2 gives 10000–50000,
        // times 0.75, which is 7500–37500.
        long views = (long)(MathFuncs.RandomRange(skill * 5000, skill * 25000) * .75f);
        // New subscribers are 2%–10% of those views, times 0.85.
        long subs = (long)(MathFuncs.RandomRange((int)(views * .02f), (int)(views * .1f)) * .85f);

        // The ceiling is the language's potential audience × 10000, minus current subscribers. It
        // goes negative once a channel is past the ceiling.
        float remainingViews = MarketData.PotentialAudience[(int)channel.Language] * 10000f - channel.Subscribers;

        // Above the ceiling, subs shrink to what remains. If that is under 1000, including
        // negative values, it becomes 1000–3999 instead, so growth never stops at the cap. Views
        // are then rebuilt as subs × 100–499 plus 40%–80% of current subscribers.
        if (subs > remainingViews)
        {
            subs = (long)remainingViews;

            if (subs < 1000)
                subs = MathFuncs.RandomRange(1000, 4000);

            views = subs * MathFuncs.RandomRange(100, 500) + (long)(channel.Subscribers * MathFuncs.RandomRange(.4f, .8f));
        }

        channel.Views += views;
        channel.Subscribers += subs;
        channel.Last_video_date = current_date;
        channel.Last_video_views = views;
        channel.Save();

        // Passes the gains to the channel's network membership with a third value of 1.5–2.5 per
        // thousand views. A null result is taken below as no membership.
        Network_user nu = NetworkDAO.UpdateNetworkMemberStats(channel.Id, views, subs,
            UnityEngine.Random.Range(1.5f, 2.5f) * (views / 1000f));

        // Unity's integer Random.Range(0, 11) yields 0–10, so a channel that already has a network
        // also retries with 3 chances in 11. Only channels above 100000 subscribers look for a
        // network.
        if (nu == null || UnityEngine.Random.Range(0, 11) >= 8)
        {
            if (channel.Subscribers > 100000)
            {
                Network n = NetworkDAO.FindBestNetwork(channel.Subscribers);
                if (n != null)
                {
                    NetworkDAO.JoinNetwork(channel.Id_youtuber, channel.Id, n.Id);
                }
            }
        }

        int mainLevel = (int)y.Main_level;
        YoutuberController.incYoutuberChannelExperience(y, (ChannelType)(int)channel.Type, views);
        YoutuberController.UpdateYoutuberMainLevel(y);
        YoutuberController.AddVideoSkillsIA(y);
        y.Save();

        //Up: cada 15 niveles
        if (mainLevel % 15 == 0)
        {
            if (mainLevel != y.Main_level)
            {
                List<bool> unlocked = new List<bool>();
                for (int i = 0; i < System.Enum.GetValues(typeof(ChannelType)).Length; i++)
                {
                    unlocked.Add(false);
                }
                // Types are marked as taken if any non-player channel has them, not only channels
                // of this youtuber.
                List<Channel> channels = ChannelDAO.getOthersChannelsList();
                foreach (Channel c in channels)
                {
                    unlocked[(int)c.Type] = true;
                }
                List<int> locked = new List<int>();
                for (int i = 0; i < unlocked.Count; i++)
                {
                    if (!unlocked[i])
                    {
                        locked.Add(i);
                    }
                }
                // When every type is already taken by some non-player channel, no channel is
                // created.
                if (locked.Count > 0)
                {
                    ChannelType ctype = (ChannelType)locked[MathFuncs.RandomRange(0, locked.Count)];
                    ChannelDAO.createChannel(ctype, MarketData.MarketLanguages.English, y.Id, ChannelDAO.GetRandomChannelName(y, ctype));
                }
            }
        }
    }

    public static float GetIncomeLastMonth()
    {

        Videos playerVideos = new Videos();
        // Sums money over all videos in the savegame published within the last 30 days, counted
        // from the current day, for every channel and youtuber.
        playerVideos.GetBySqlStatement("select sum( money ) as money from video where id_savegame = {0} and publish_date >= {1}-30",
            Engine.GetSavegame(), Engine.Get().current_day);

        return playerVideos[0].Money;
    }
    public static void UpdateDailyChannelStats()
    {
        // Writes one snapshot row per cached player channel for the current day. Calling this
        // before Init throws, because the dictionary is null.
        foreach (Channel c in myChannels.Values)
        {
            long id_channel = c.Id;
            Videos playerVideos = new Videos();
            // Only videos with status 6 or above feed the likes, dislikes and money totals.
            playerVideos.GetBySqlStatement("select sum( money ) as money, sum(likes) as likes, sum(dislikes) as dislikes, sum(views) as views, sum(subscribers) as subscribers from video where id_savegame = {0} and id_channel = {1} and status >= {2}", Engine.GetSavegame(), id_channel, 6);

            Channel_stats stats = new Channel_stats();
            stats.Id_channel = id_channel;
            stats.Day = (long)Game.instance.GetEngine().current_day;
            // Views, subscribers and Status come from the live channel object, not from the video
            // sums.
            stats.Views = c.Views;
            stats.Subs = c.Subscribers;
            stats.Likes = playerVideos[0].Likes;
            stats.Dislikes = playerVideos[0].Dislikes;
            stats.Money = playerVideos[0].Money;
            stats.Status = c.Status;

            stats.Save();
        }
    }

    public static Channel GetRandomChannel(ChannelType cType)
    {
        Channels channels = new Channels();
        // Considers channels of every youtuber in the savegame, the player's included. Unity's
        // integer Random.Range excludes the upper bound, so the index is always valid.
        channels.GetBySqlStatement("select * from channel where id_savegame={0} and type={1};", Engine.GetSavegame(), (int)cType);
        if (channels.Count > 0)
        {
            return channels[UnityEngine.Random.Range(0, channels.Count)];
        }
        return null;
    }

    public static List<Video> GetLastVideos(long channelId, int num)
    {
        Videos videoData = new Videos();
        // Newest first by id: returns up to num videos with status 6 or above.
        videoData.GetBySqlStatement("select * from video where id_savegame={0} and id_channel={1} and status>={2} order by id desc limit " + num + ";",
            Engine.GetSavegame(), channelId, 6);
        return videoData;
    }
}
