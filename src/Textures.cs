/*
 * Loads the game's images, fonts, animations and ending videos through an XNA ContentManager into
 * public static fields that other code reads directly. Initialize stores the manager, then
 * LoadThread runs four stage methods in a fixed order: LoadIntro, LoadMenu, LoadGame, LoadEnding.
 * Each stage assigns its fields and, as its last step, sets the volatile currentLoadProgress to
 * the matching enum value, so that value is the shared signal of which fields are ready. A stage
 * method called on its own still sets progress to its stage, even when the fields of earlier
 * stages are null.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Threading;

namespace Meteor
{
    /// <summary>
    /// Static holder for every image, font, animation and video the game draws. Fields start null
    /// and are filled stage by stage, so a field may only be read once currentLoadProgress has
    /// reached the stage that loads it.
    /// </summary>
    public class Textures
    {
        /// <summary>
        /// Declared in load order, so the numeric values rise from None (0) to Ending (4). A check
        /// such as currentLoadProgress &gt;= TextureLoadProgress.Game therefore means the intro,
        /// menu and game fields are all assigned. A new stage must be inserted where it loads, or
        /// such comparisons give wrong answers.
        /// </summary>
        public enum TextureLoadProgress { None, Intro, Menu, Game, Ending }

        /// <summary>
        /// Written as each stage finishes. It only moves forward: None, Intro, Menu, Game, Ending,
        /// so a reader compares stages.
        /// </summary>
        public static volatile TextureLoadProgress currentLoadProgress;

        //Logo Animations
        public static Texture2D logoTeam;
        /// <summary>
        /// The team logo and the three logo stills are assigned in LoadIntro, the first stage,
        /// together with their animations below, so they are readable once progress reaches Intro.
        /// </summary>
        public static Texture2D logo2;
        public static Texture2D logo0;
        public static Texture2D logo1;
        /// <summary>
        /// Each logo animation wraps a sheet loaded inline in LoadIntro, and no field in this class
        /// keeps that raw sheet.
        /// </summary>
        public static Animation Logo0Animation;
        public static Animation Logo1Animation;
        public static Animation Logo2Animation;

        //spritefonts for text
        public static SpriteFont size72Font;
        /// <summary>
        /// All three fonts load at the end of LoadIntro, before any menu asset, so text can be
        /// drawn from the Intro stage on.
        /// </summary>
        public static SpriteFont size48Font;
        public static SpriteFont size14Font;
        /// <summary>
        /// From here to creditsBack, every field is assigned in LoadMenu and stays null until
        /// progress reaches Menu.
        /// </summary>
        public static Texture2D mainTitle;
        public static Texture2D backButton;
        public static Texture2D startButton;
        public static Texture2D AButton;
        public static Texture2D rightStick;
        public static Texture2D avoidThese;
        public static Texture2D getThese;
        public static Texture2D getAvoidArrow;
        public static Texture2D pressStart;
        public static Texture2D creditsBack;

        //rank textures
        public static Texture2D easyRank { get; set; }
        public static Texture2D mediumRank { get; set; }
        public static Texture2D hardRank { get; set; }
        public static Texture2D masterRank { get; set; }
        public static Texture2D gourmetRank { get; set; }
        public static Texture2D suddenDeathRank { get; set; }
        public static Texture2D boosterRank { get; set; }
        public static Texture2D endlessRank { get; set; }
        public static Texture2D reboundRank { get; set; }
        public static Texture2D tabToRank { get; set; }

        //collectible Menu buttons
        public static Texture2D collectiblePlay { get; set; }
        /// <summary>
        /// The collectible menu buttons, the difficulty and mode collectibles and the two brackets
        /// below are all assigned in LoadMenu.
        /// </summary>
        public static Texture2D collectibleModes { get; set; }
        public static Texture2D collectibleDifficulties { get; set; }
        public static Texture2D collectibleMainMenu { get; set; }

        //difficulty collectibles
        public static Texture2D collectibleEasy { get; set; }
        public static Texture2D collectibleNormal { get; set; }
        /// <summary>
        /// Spelled collectibleMasster, matching the asset name masster that it loads; a rename has
        /// to change both the field and every reader.
        /// </summary>
        public static Texture2D collectibleMasster { get; set; }

        //mode collectibles
        public static Texture2D collectibleInfinite { get; set; }
        public static Texture2D collectibleMotherlode { get; set; }
        public static Texture2D collectibleRebound { get; set; }
        public static Texture2D collectibleSuddenDeath { get; set; }
        public static Texture2D collectibleGourmet { get; set; }


        //collectible Menu brackets
        public static Texture2D leftBracket { get; set; }
        public static Texture2D rightBracket { get; set; }

        //numbers
        public static Texture2D[] numbers;

        //Grains
        public static Texture2D BrownGrain { get; set; }
        /// <summary>
        /// The grain textures and the CoolingGrain animation are assigned in LoadMenu, not
        /// LoadGame, so they are ready from the Menu stage.
        /// </summary>
        public static Texture2D YellowGrain { get; set; }
        public static Texture2D RedGrain { get; set; }
        public static Texture2D InvincibilityGrain { get; set; }
        public static Texture2D ShinyGrain { get; set; }
        public static Animation CoolingGrain { get; set; }
        
        
        //background textures
        public static Texture2D White { get; set; }
        public static Texture2D FarBack { get; set; }
        public static Texture2D Back { get; set; }
        public static Texture2D Atmosphere { get; set; }
        public static Texture2D FarAtmosphere { get; set; }
        
        //object textures
        public static Texture2D Asteroid { get; set; }
        /// <summary>
        /// Assigned in LoadMenu along with Asteroid, even though the object textures that follow
        /// load in LoadGame.
        /// </summary>
        public static Animation MeteorAnimation;

        /// <summary>
        /// From WeirdAsteroid through FlyingPepperoni, fields are assigned in LoadGame and stay
        /// null until progress reaches Game.
        /// </summary>
        public static Texture2D WeirdAsteroid { get; set; }
        public static Texture2D BlackHole { get; set; }
        public static Texture2D MissileAlert { get; set; }
        public static Texture2D Debris1 { get; set; }
        public static Texture2D Debris2 { get; set; }
        public static Texture2D Debris3 { get; set; }
        /// <summary>
        /// Holds eleven textures at indexes 0 to 10, loaded from assets numbered 1 to 11, so index
        /// k holds SmallDebris followed by k + 1.
        /// </summary>
        public static Texture2D[] MiniDebris { get; set; }
        public static Texture2D UFO { get; set; }
        public static Texture2D Satellite { get; set; }
        public static Texture2D Anchovy { get; set; }
        public static Texture2D BellPepper { get; set; }
        public static Texture2D Mushroom { get; set; }
        public static Texture2D Pepperoni { get; set; }
        
        public static Texture2D FlyingAnchovy { get; set; }
        public static Texture2D FlyingBellPepper { get; set; }
        public static Texture2D FlyingMushroom { get; set; }
        public static Texture2D FlyingPepperoni { get; set; } 


        //Particle Effects
        public static Animation Missile2Animation;
        public static Animation SmallMissileAnimation;
        public static Animation MineAnimation;
        public static Animation UfoAnimation;
        public static Animation SatelliteAnimation;
        public static Animation ExplosionAnimation;
        public static Animation PoofAnimation;


        //planet, Face is the open face
        public static Texture2D Earth { get; set; }
        public static Texture2D Face { get; set; }
        
        //constellations textures
        public static Texture2D ConstellationBellPepper { get; set; }
        public static Texture2D ConstellationMushroom { get; set; }
        public static Texture2D ConstellationAnchovy { get; set; }
        public static Texture2D ConstellationPepperoni { get; set; }

        public static Texture2D ConstellationBellPepperStars { get; set; }
        public static Texture2D ConstellationMushroomStars { get; set; }
        public static Texture2D ConstellationAnchovyStars { get; set; }
        public static Texture2D ConstellationPepperoniStars { get; set; }
        

        //miscelaneous textures
        public static Texture2D gameOverText { get; set; }
        /// <summary>
        /// paused, score and size load at the end of LoadGame, the last assets before progress
        /// moves to Game.
        /// </summary>
        public static Texture2D paused { get; set; }
        public static Texture2D score;
        public static Texture2D size;
        



        //Meteor Animations
        public static Animation PizzaAnimation;
        /// <summary>
        /// These animations are built in LoadMenu; FrontAnimation and TailAnimation each combine
        /// three sheets rather than one.
        /// </summary>
        public static Animation MegaMeteorAnimation;
        public static Animation FrontAnimation;
        public static Animation TailAnimation;


        //loading textures for the ending
        public static Texture2D singleCasualty { get; set; }
        /// <summary>
        /// The ending captions, digit textures and videos all load in LoadEnding, the last stage,
        /// so they are the last fields to stop being null.
        /// </summary>
        public static Texture2D cityDestroyed { get; set; }
        public static Texture2D continentDestroyed { get; set; }
        public static Texture2D planetaryObliteration { get; set; }
        public static Texture2D billionText { get; set; }
        public static Texture2D millionText { get; set; }
        public static Texture2D totalCasualties { get; set; }

        /// <summary>
        /// Ten textures where index d holds the asset whose name ends in d, filled with explicit
        /// indexes in LoadEnding rather than a loop.
        /// </summary>
        public static Texture2D[] endingNumbers;

        /// <summary>
        /// Loaded as Video content; endingGourmetSick and endingGourmetDead read the assets
        /// EndingGourmetToilet and EndingGourmetGrave, so those asset names do not follow the field
        /// names.
        /// </summary>
        public static Video endingManDestruction;
        public static Video endingCityDestruction;
        public static Video endingContinentalDestruction;
        public static Video endingEarthDestruction;
        public static Video endingGourmetEat;
        public static Video endingGourmetHappy;
        public static Video endingGourmetSick;
        public static Video endingGourmetDead;
        
      
        //loadheader
        static ContentManager Content;

        /// <summary>
        /// Keeps the content manager and loads every stage on the calling thread, since MonoGame
        /// runs a texture load from another thread only between frames. Calling this twice loads
        /// and assigns every field again.
        /// </summary>
        public static void Initialize(ContentManager content)
        {
            // Must be set before loading, because LoadThread reads this field and would pass null
            // to every stage otherwise.
            Content = content;

            // An exception from any Load call leaves currentLoadProgress at the last finished
            // stage.
            LoadThread();
        }

        /// <summary>
        /// Runs the four stages in order, each reading the static Content field. Because a stage
        /// sets currentLoadProgress only after its last load, a reader that sees Menu can use every
        /// intro and menu field. If a load throws, the stages after it do not run and their fields
        /// keep their earlier values.
        /// </summary>
        public static void LoadThread()
        {
            LoadIntro(Content);
            LoadMenu(Content);
            LoadGame(Content);
            LoadEnding(Content);
        }

        /// <summary>
        /// The parameter named Content hides the static field of the same name, so this and the
        /// other stage methods load through whatever manager is passed in, not necessarily the one
        /// stored by Initialize.
        /// </summary>
        public static void LoadIntro(ContentManager Content)
        {
            White = Content.Load<Texture2D>("Background/White");
            logoTeam = Content.Load<Texture2D>("Logo/LogoTeamAnimation");
            logo2 = Content.Load<Texture2D>("Logo/Logo2");
            logo0 = Content.Load<Texture2D>("Logo/Logo0");
            logo1 = Content.Load<Texture2D>("Logo/Logo1");
            // The three logo animations pass the same interval and flag; only the last argument
            // differs, 7 for logos 0 and 1 and 6 for logo 2.
            Logo0Animation = new Animation(Content.Load<Texture2D>("Logo/Logo0Animation"), .2f, false, 7);
            Logo1Animation = new Animation(Content.Load<Texture2D>("Logo/Logo1Animation"), .2f, false, 7);
            Logo2Animation = new Animation(Content.Load<Texture2D>("Logo/Logo2Animation"), .2f, false, 6);
            size72Font = Content.Load<SpriteFont>("Fonts/Font72");
            size48Font = Content.Load<SpriteFont>("Fonts/Font48");
            size14Font = Content.Load<SpriteFont>("Fonts/Font14");
            // Set only after every load above. A volatile write is not reordered before earlier
            // writes, so a thread that reads Intro through the volatile field also sees the fonts
            // and logos assigned.
            currentLoadProgress = TextureLoadProgress.Intro;
        }

        /// <summary>
        /// Besides menu buttons, this stage loads the score digits, grains, backgrounds, Earth, the
        /// meteor animations and Asteroid, so all of them are ready from the Menu stage onward.
        /// </summary>
        public static void LoadMenu(ContentManager Content)
        {
            mainTitle = Content.Load<Texture2D>("Main Menu/MainTitle");
            backButton = Content.Load<Texture2D>("UI/Back Button");
            startButton = Content.Load<Texture2D>("UI/Start Button");
            rightStick = Content.Load<Texture2D>("UI/Controls Button");
            AButton = Content.Load<Texture2D>("UI/Boost Button");
            avoidThese = Content.Load<Texture2D>("Main Menu/AvoidText");
            getThese = Content.Load<Texture2D>("Main Menu/CollectText");
            getAvoidArrow = Content.Load<Texture2D>("Main Menu/CollectAvoidArrow");
            pressStart = Content.Load<Texture2D>("Main Menu/pressstart");
            creditsBack = Content.Load<Texture2D>("UI/MenuItems/CreditsBack");


            collectiblePlay = Content.Load<Texture2D>("Main Menu/Collectible Menus/play");
            collectibleModes = Content.Load<Texture2D>("Main Menu/Collectible Menus/modes");
            collectibleDifficulties = Content.Load<Texture2D>("Main Menu/Collectible Menus/difficulties");
            collectibleMainMenu = Content.Load<Texture2D>("Main Menu/Collectible Menus/MainMenu");
        
            collectibleEasy = Content.Load<Texture2D>("Main Menu/Collectible Menus/easy");
            collectibleNormal = Content.Load<Texture2D>("Main Menu/Collectible Menus/normal");
            collectibleMasster = Content.Load<Texture2D>("Main Menu/Collectible Menus/masster");
            collectibleInfinite = Content.Load<Texture2D>("Main Menu/Collectible Menus/infinite");
            collectibleMotherlode = Content.Load<Texture2D>("Main Menu/Collectible Menus/motherlode");
            collectibleRebound = Content.Load<Texture2D>("Main Menu/Collectible Menus/rebound");
            collectibleSuddenDeath = Content.Load<Texture2D>("Main Menu/Collectible Menus/suddendeath");
            collectibleGourmet = Content.Load<Texture2D>("Main Menu/Collectible Menus/gourmet");

            leftBracket = Content.Load<Texture2D>("Main Menu/Collectible Menus/(");
            rightBracket = Content.Load<Texture2D>("Main Menu/Collectible Menus/)");

            // A new array is created on each call, so a repeated load replaces the whole array.
            // Index i holds the asset at UI/ScoreUI/ followed by i, so numbers[7] comes from
            // UI/ScoreUI/7.
            numbers = new Texture2D[10];
            for (int i = 0; i < 10; i++)
            {
                numbers[i] = Content.Load<Texture2D>("UI/ScoreUI/" + i);
            }

            BrownGrain = Content.Load<Texture2D>("Special Effects/Brown");
            YellowGrain = Content.Load<Texture2D>("Special Effects/Yellow");
            RedGrain = Content.Load<Texture2D>("Special Effects/Red");
            InvincibilityGrain = Content.Load<Texture2D>("Special Effects/Invincibility");
            ShinyGrain = Content.Load<Texture2D>("Special Effects/Shiny");
            CoolingGrain = new Animation(Content.Load<Texture2D>("Special Effects/CoolingParticle"), .5f, false, 5);
            FarBack = Content.Load<Texture2D>("Background/FarBack");
            Back = Content.Load<Texture2D>("Background/Back");
            Earth = Content.Load<Texture2D>("Background/Earth");
            Face = Content.Load<Texture2D>("Background/Faceopen");
            Atmosphere = Content.Load<Texture2D>("Background/CloseAtmosphere");
            FarAtmosphere = Content.Load<Texture2D>("Background/FarAtmosphere");

            //Meteor Animations
            
            MeteorAnimation = new Animation(Content.Load<Texture2D>("AsteroidAnimations/AsteroidSpritesheet"), .1f, true, 1);
            PizzaAnimation = new Animation(Content.Load<Texture2D>("AsteroidAnimations/PizzaSpritesheet"), .1f, true, 1);
            MegaMeteorAnimation = new Animation(Content.Load<Texture2D>("AsteroidAnimations/MegaMeteor"), .1f, true, 1);


            // FrontAnimation is built from two parallel arrays of length three: front[k] and
            // frontLengths[k] are filled at the same index, with lengths 1, 2 and 2. Adding a
            // sheet means growing both arrays together.
            Texture2D[] front = new Texture2D[3];
            int[] frontLengths = new int[]{ 1, 2, 2};
            front[0] = Content.Load<Texture2D>("AsteroidAnimations/FrontTailSpritesheet0");
            front[1] = Content.Load<Texture2D>("AsteroidAnimations/FrontTailSpritesheet1");
            front[2] = Content.Load<Texture2D>("AsteroidAnimations/FrontTailSpritesheet2");
            FrontAnimation = new Animation(front, .1f, true, frontLengths);

            // Same layout as the front animation: three flame sheets paired by index with the
            // lengths 1, 2 and 2.
            Texture2D[] tail = new Texture2D[3];
            int[] tailLengths = new int[] { 1, 2, 2 };
            tail[0] = Content.Load<Texture2D>("AsteroidAnimations/FlameTailSpritesheet0");
            tail[1] = Content.Load<Texture2D>("AsteroidAnimations/FlameTailSpritesheet1");
            tail[2] = Content.Load<Texture2D>("AsteroidAnimations/FlameTailSpritesheet2");
            TailAnimation = new Animation(tail, .1f, true, tailLengths);


            Asteroid = Content.Load<Texture2D>("Objects/Asteroid");
            // Menu is written only now, after Asteroid, so every field this method sets is
            // assigned before readers see Menu.
            currentLoadProgress = TextureLoadProgress.Menu;
        }

        /// <summary>
        /// Loads the hazards, particles, gourmet items, constellations and in-game UI. Nothing here
        /// reads fields from earlier stages, but the Game value it writes tells readers that Intro
        /// and Menu fields are ready too.
        /// </summary>
        public static void LoadGame(ContentManager Content)
        {
            WeirdAsteroid = Content.Load<Texture2D>("Objects/AsteroidDebrisWeird");
            BlackHole = Content.Load<Texture2D>("Objects/BlackHoleRevised");
            MissileAlert = Content.Load<Texture2D>("UI/MissileAlert");
            Debris1 = Content.Load<Texture2D>("Objects/debris1");
            Debris2 = Content.Load<Texture2D>("Objects/debris2");
            Debris3 = Content.Load<Texture2D>("Objects/debris3");
            // The loop runs i from 1 to 11 and writes index i - 1: i = 1 loads SmallDebris1 into
            // MiniDebris[0], and i = 11 loads SmallDebris11 into MiniDebris[10], the last slot.
            // Starting the loop at 0 would write index -1 and throw.
            MiniDebris = new Texture2D[11];
            for (int i = 1; i <= 11; i++)
            {
                MiniDebris[i - 1] = Content.Load<Texture2D>("Objects/SmallDebris" + i);
            }
            
            UFO = Content.Load<Texture2D>("Objects/UFO1");
            Satellite = Content.Load<Texture2D>("Objects/Satellite1");
        

            Missile2Animation = new Animation(Content.Load<Texture2D>("Objects/MissileSpriteSheetv2"), .1f, true, 4);
            SmallMissileAnimation = new Animation(Content.Load<Texture2D>("Objects/SmallMissileSpriteSheet"), .1f, true, 3);
            MineAnimation = new Animation(Content.Load<Texture2D>("Objects/minesheet"), .1f, true, 3);
            UfoAnimation = new Animation(Content.Load<Texture2D>("Objects/newfosheet"), .1f, true, 2);
            SatelliteAnimation = new Animation(Content.Load<Texture2D>("Objects/sateliteshett"), .1f, true,3);
            // Explosion and Poof pass false for the flag that the object animations above pass as
            // true; Poof also uses .05f, half the .1f used by the others.
            ExplosionAnimation = new Animation(Content.Load<Texture2D>("Special Effects/Explosion"), .1f, false,4);
            PoofAnimation = new Animation(Content.Load<Texture2D>("Special Effects/Poof"), .05f, false, 5);
            Anchovy = Content.Load<Texture2D>("Objects/Gourmet/Anchovy");
            BellPepper = Content.Load<Texture2D>("Objects/Gourmet/BellPepper");
            Mushroom = Content.Load<Texture2D>("Objects/Gourmet/Mushroom");
            Pepperoni = Content.Load<Texture2D>("Objects/Gourmet/Pepperoni");

            // The Flying variants load the assets whose names end in 2, separate from the plain
            // gourmet textures above.
            FlyingAnchovy = Content.Load<Texture2D>("Objects/Gourmet/Anchovy2");
            FlyingBellPepper = Content.Load<Texture2D>("Objects/Gourmet/BellPepper2");
            FlyingMushroom= Content.Load<Texture2D>("Objects/Gourmet/Mushroom2");
            FlyingPepperoni = Content.Load<Texture2D>("Objects/Gourmet/Pepperoni2");

            ConstellationAnchovy = Content.Load<Texture2D>("Background/ConstellationFish");
            ConstellationAnchovyStars = Content.Load<Texture2D>("Background/ConstellationFishStars");
            ConstellationPepperoni = Content.Load<Texture2D>("Background/ConstellationPepperoni");
            ConstellationPepperoniStars = Content.Load<Texture2D>("Background/ConstellationPepperoniStars");
            ConstellationBellPepper = Content.Load<Texture2D>("Background/ConstellationBellpepper");
            ConstellationBellPepperStars = Content.Load<Texture2D>("Background/ConstellationBellpepperStars");
            ConstellationMushroom = Content.Load<Texture2D>("Background/ConstellationMushroom");
            ConstellationMushroomStars = Content.Load<Texture2D>("Background/ConstellationMushroomStars");

            gameOverText = Content.Load<Texture2D>("UI/gameovertext");
            paused = Content.Load<Texture2D>("UI/paused");
            score = Content.Load<Texture2D>("UI/ScoreUI/score");
            size = Content.Load<Texture2D>("UI/ScoreUI/size");
            
            // Written after the in-game UI, so when LoadThread ran the earlier stages first, a
            // reader seeing Game can rely on every field from LoadIntro, LoadMenu and this method.
            currentLoadProgress = TextureLoadProgress.Game;
        }

        /// <summary>
        /// Loads the casualty captions, the ending digit set, the number words and eight videos,
        /// then marks the final stage.
        /// </summary>
        public static void LoadEnding(ContentManager Content)
        {
            singleCasualty = Content.Load<Texture2D>("UI/1SingleCasualty");
            cityDestroyed = Content.Load<Texture2D>("UI/2CityDestroyed");
            continentDestroyed = Content.Load<Texture2D>("UI/3ContinentAnnihilated");
            planetaryObliteration = Content.Load<Texture2D>("UI/4PlanetaryObliteration");
            // Each index is written explicitly, so endingNumbers[3] comes from Number Of Deaths3;
            // all ten slots are filled before any video loads.
            endingNumbers = new Texture2D[10];
            endingNumbers[0] = Content.Load<Texture2D>("UI/EndingNumbers/Number Of Deaths0");
            endingNumbers[1] = Content.Load<Texture2D>("UI/EndingNumbers/Number Of Deaths1");
            endingNumbers[2] = Content.Load<Texture2D>("UI/EndingNumbers/Number Of Deaths2");
            endingNumbers[3] = Content.Load<Texture2D>("UI/EndingNumbers/Number Of Deaths3");
            endingNumbers[4] = Content.Load<Texture2D>("UI/EndingNumbers/Number Of Deaths4");
            endingNumbers[5] = Content.Load<Texture2D>("UI/EndingNumbers/Number Of Deaths5");
            endingNumbers[6] = Content.Load<Texture2D>("UI/EndingNumbers/Number Of Deaths6");
            endingNumbers[7] = Content.Load<Texture2D>("UI/EndingNumbers/Number Of Deaths7");
            endingNumbers[8] = Content.Load<Texture2D>("UI/EndingNumbers/Number Of Deaths8");
            endingNumbers[9] = Content.Load<Texture2D>("UI/EndingNumbers/Number Of Deaths9");
            billionText = Content.Load<Texture2D>("UI/EndingNumbers/BillionText");
            millionText = Content.Load<Texture2D>("UI/EndingNumbers/MillionText");
            totalCasualties = Content.Load<Texture2D>("UI/EndingNumbers/Total Casualties");
            endingManDestruction = Content.Load<Video>("EndingVideos/EndingManDestruction");
            endingCityDestruction = Content.Load<Video>("EndingVideos/EndingCityDestruction");
            endingContinentalDestruction = Content.Load<Video>("EndingVideos/EndingContinentalDestruction");
            endingEarthDestruction = Content.Load<Video>("EndingVideos/EndingEarthDestruction");
            endingGourmetEat = Content.Load<Video>("EndingVideos/EndingGourmetEat");
            endingGourmetHappy = Content.Load<Video>("EndingVideos/EndingGourmetHappy");
            endingGourmetSick = Content.Load<Video>("EndingVideos/EndingGourmetToilet");
            endingGourmetDead = Content.Load<Video>("EndingVideos/EndingGourmetGrave");
            // Ending is the last enum value and is written only after all eight videos have
            // loaded.
            currentLoadProgress = TextureLoadProgress.Ending;
        }
    }
}
