/*
 * Holds the game's setup options and serves them both to a settings menu and to game code. Most
 * options are stored as an index into parallel arrays of values, descriptions and image numbers:
 * the public properties turn that index into the value, and GetSettingById packs the index,
 * descriptions and images into a Setting for the menu. Setting.IncrementAndSave steps the index
 * round its description array and passes it back through SetValueOfIndex, which writes the
 * matching field. A few options store an enum or a count instead, and the two movement factors
 * keep three flags in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaTro
{
    /// <summary>
    /// GameSettings
    /// </summary>
    public class GameSettings
    {

        /// <summary>
        /// Upper bound checked by GetSettingById; the menu ids handled by GetValueForIndex run from
        /// 1 to 13.
        /// </summary>
        public int NumberOfSettings { get { return numberOfSettings; }}

        int numberOfSettings = 13;

        #region Selectable Settings

        #region Destructable Planets
        /// <summary>
        /// Read only through AreAsteroidsDestructable and ArePlanetsDestructable: Asteroids turns
        /// on asteroids alone, while Planets turns on both.
        /// </summary>
        public enum DestructablePlanetsMode {None = 0, Asteroids = 1, Planets = 2}

        DestructablePlanetsMode destructablePlanets = DestructablePlanetsMode.Asteroids;
        string[] destructablePlanetsDesc = new string[]{"No destructable planets", "asteroids destructable", "Planets destructable"};
        int[] destructablePlanetsImage = new int[0];
        #endregion
       
        #region Number Of Players
        /// <summary>
        /// numberOfPlayersId indexes this array, so the default id 0 gives 2 players and id 6 gives
        /// 8.
        /// </summary>
        int[] numberOfPlayersList = new int[]{2, 3, 4, 5, 6, 7, 8};
        string[] numberOfPlayersDesc = new string[]{"2 players", "3 players", "4 players", "5 players", "6 players", "7 players", "8 players"};
        int[] numberOfPlayersImage = new int[]{26, 27, 28, 29, 30, 31, 32};
        #endregion Number Of Players
    
        #region Number Of Humans
        /// <summary>
        /// numberOfHumans is an index into this list, not a count: its default of 1 reads as 2
        /// humans, and NumberOfHumans then clamps that to the player count, so 6 humans against 2
        /// players gives 2.
        /// </summary>
        int[] numberOfHumansList = new int[]{1, 2, 3, 4, 5, 6, 7, 8};
        string[] numberOfHumansDesc = new string[]{"1 Human Player", "2 Human Players", "3 Human Players", "4 Human Players", "5 Human Players", "6 Human Players", "7 Human Players", "8 Human Players"};
        int[] numberOfHumansImage = new int[]{41, 42, 43, 44, 45, 46, 47, 48};
        int numberOfPlayersId = 0;
        int numberOfHumans = 1;
        #endregion Number Of Humans

        #region Number of Celestial Bodies
        /// <summary>
        /// Index 0, the default, gives 6 bodies; the list is not in ascending order, so a larger
        /// index can mean fewer bodies, and index 6 gives none.
        /// </summary>
        int[] numberOfCelestialBodiesList = new int[] {6,16,50,3,2,1,0};
        string[] numberOfCelestialBodiesDesc = new string[] { "normal number of planets", "lots of planets", "loads of planets","three planets", "two planets", "one planets", "no planets" };
        int[] numberOfCelestialBodiesImage = new int[] { 53, 54, 55, 52, 51, 50, 49 };
        int numberOfCelestialBodies = 0;
        #endregion NumberOfCelestialBodies

        #region CPU Skill level
        /// <summary>
        /// The values double as menu positions and as indices into cpuSkillLevelDesc and
        /// cpuSkillLevelImage, so a new level needs an entry in both arrays and a case in
        /// Brain.Think, which throws ArgumentException for any level it does not handle.
        /// </summary>
        public enum CpuSkillLevels
        {
            RandBot = 0,
            AimBot = 1,
            CleverBot = 2,
            SuperBot = 3,
            MegaBot = 4,
            UberBot = 5
        }
        /// <summary>
        /// Stored as the enum itself; the menu reads it cast to int and SetValueOfIndex casts the
        /// position back.
        /// </summary>
        CpuSkillLevels cpuSkillLevel = CpuSkillLevels.CleverBot;
        string[] cpuSkillLevelDesc = new string[] { "CPU: 1) Randbot", "CPU: 2) AimBot", "CPU: 3) CleverBot", "CPU: 4) SuperBot", "CPU: 5) MegaBot", "CPU: 6) UberBot" };
        int[] cpuSkillLevelImage = new int[] { 33, 34, 35, 36, 37, 38 };
        #endregion

        #region Ship Size
        /// <summary>
        /// stationSize indexes this array in the same order as stationSizesDesc, so the default 0
        /// gives 6, the normal size, and the sizes are not ascending.
        /// </summary>
        double[] stationSizes = new double[] {6, 2.5, 4.5, 8};
        string[] stationSizesDesc = new string[] { "normal ships", "tiny ships", "small ships", "large ships" };
        int[] stationSizesImage = new int[] { 3, 1, 2, 4 };
        int stationSize = 0;
        #endregion

        #region Gravity Factor
        /// <summary>
        /// gravityFactor indexes this array; the last entry, -0.5, matches the reverse gravity
        /// description, and the default 0 gives 1.
        /// </summary>
        double[] gravityFactors = new double[] {1,2,5,0.5,0.1, -0.5};
        string[] gravityFactorsDesc = new string[] { "normal gravity", "strong gravity", "insane gravity","micro gravity", "no gravity", "reverse gravity" };
        int[] gravityFactorsImage = new int[] { 60,61,62,59,58 ,57};
        int gravityFactor = 0;
        #endregion

        #region GameMode
        public enum GameTypes {Normal = 0, Tournament = 1, Targets = 2, Campaign = 3}
        /// <summary>
        /// Only two images and descriptions exist, for Normal and Tournament, so the UI offers
        /// those two of the four GameTypes.
        /// </summary>
        int[] gameModeImage = new int[]{65,66};
        string[] gameModeDesc = new string[] { "Game type: Quick", "Game type: Tournament" };
        /// <summary>
        /// Stored as the enum; the default Tournament is position 1 of the two menu entries.
        /// </summary>
        GameTypes gameMode = GameTypes.Tournament;
        #endregion

        #region Ships Per Player
        /// <summary>
        /// numberOfShipsPerPlayer indexes this list, so the default 0 asks for 1 ship; the property
        /// can lower the count so that the total stays within maxTotalShips.
        /// </summary>
        int[] numberOfShipsPerPlayerList = new int[] { 1, 2, 3, 4, 5,6 };
        string[] numberOfShipsPerPlayerDesc = new string[] { "1 Ship/team", "2 Ships/team", "3 Ships/team", "4 Ships/team", "5 Ships/team","6 Ships/team" };
        int[] numberOfShipsPerPlayerImage = new int[] { 9, 10, 11, 12, 13,14 };
        int numberOfShipsPerPlayer = 0;
        /// <summary>
        /// Cap on ships across all players. With 3 players asking 6 ships each, 18 exceeds 16, so
        /// NumberOfShipsPerPlayer gives 16 / 3 = 5 by integer division; 8 players at 3 ships give
        /// 2.
        /// </summary>
        int maxTotalShips = 16;
        #endregion

        #region Number of Games
        /// <summary>
        /// Unlike most options this holds the count, not an index; it starts at 3, the first list
        /// entry, so the menu can find its position with Array.IndexOf.
        /// </summary>
        int numberOfGames = 3;
        int[] numberOfGamesList = new int[] { 3, 5, 7, 10, 20, 50 };
        string[] numberOfGamesDesc = new string[] { "3 games", "5 games", "7 games", "10 games", "20 games", "50 games" };
        int[] numberOfGamesImage = new int[] { 17, 18, 19, 20, 21, 22 };
        #endregion
        
        #region Planet Size
        /// <summary>
        /// Index into planetSizeList; the default 1 gives a multiplier of 1, the normal size.
        /// </summary>
        int planetSize = 1;
        double[] planetSizeList = new double[] {2, 1, 0.5, 0.1};
        string[] planetSizeDesc = new string[] { "Large planets", "Normal planets", "Small planets", "Tiny planets" };
        int[] planetSizeImage = new int[] { 8, 7, 6, 5 };
        #endregion

        #region Scenario
        int scenario = 0;
        /// <summary>
        /// scenario indexes this, scenarioDesc and scenarioImage together, so all three must keep
        /// the same 19-entry order.
        /// </summary>
        Scenario.ScenarioType[] scenarioList = new Scenario.ScenarioType[] 
        {CylaTro.Scenario.ScenarioType.Random, CylaTro.Scenario.ScenarioType.AsteroidBelt, CylaTro.Scenario.ScenarioType.Planetary, CylaTro.Scenario.ScenarioType.Jovian
        , CylaTro.Scenario.ScenarioType.Solar, CylaTro.Scenario.ScenarioType.StarCluster, CylaTro.Scenario.ScenarioType.Binary, CylaTro.Scenario.ScenarioType.Tripple
        , CylaTro.Scenario.ScenarioType.RedGiant, CylaTro.Scenario.ScenarioType.Supergiant, CylaTro.Scenario.ScenarioType.SuperBinary, CylaTro.Scenario.ScenarioType.WhiteDwarf
        , CylaTro.Scenario.ScenarioType.WhiteDwarfs, CylaTro.Scenario.ScenarioType.BlackHole, CylaTro.Scenario.ScenarioType.BlackHoles, CylaTro.Scenario.ScenarioType.WormHole
        , CylaTro.Scenario.ScenarioType.WormHoles, CylaTro.Scenario.ScenarioType.WhiteHole, CylaTro.Scenario.ScenarioType.WhiteHoles};

        string[] scenarioDesc = new string[]
        {"Random", "AsteroidBelt", "Planetary", "Jovian", "Solar", "StarCluster", "Binary", "Tripple"
        , "RedGiant", "Supergiant", "SuperBinary", "WhiteDwarf", "WhiteDwarfs", "BlackHole", "BlackHoles", "WormHole", "WormHoles", "WhiteHole", "WhiteHoles"
        };
        int[] scenarioImage = new int[] 
        {92, 73,75,76,77,78,79,80,70,71,72,83,84,81,82,85,86,93,94};
        #endregion

        #region WildCard Planets
        /// <summary>
        /// Values start at 1 while the description and image arrays start at 0, so the array index
        /// is the enum value cast to int, less one.
        /// </summary>
        public enum WildCardPlanetsMode { Off = 1, Some = 2, Lots = 3, Few = 4 }

        int[] wildcardPlanetsImage = new int[] { 15, 16, 23, 24 };
        string[] wildcardPlanetsDesc = new string[] { "wildcard planets off", "some wildcard planets ", "lots of wildcard planets", "few wildcard planets" };
        /// <summary>
        /// Default Some has the value 2 and so shows at menu position 1.
        /// </summary>
        WildCardPlanetsMode wildcardPlanets = WildCardPlanetsMode.Some;
        #endregion

        #region turn Length
        /// <summary>
        /// Like WildCardPlanetsMode this enum starts at 1, while its arrays are indexed by the enum
        /// value cast to int, less one.
        /// </summary>
        public enum TurnLengthMode { Normal = 1, Short = 2, Tiny = 3, Longer = 4 }

        int[] turnLengthImage = new int[] { 96, 95, 88, 39 };
        string[] turnLengthDesc = new string[] { "normal turns", "short turns", "tiny turns", "longer turns" };
        /// <summary>
        /// Default Normal has the value 1 and so shows at menu position 0.
        /// </summary>
        TurnLengthMode turnLength = TurnLengthMode.Normal;
        #endregion

        #region Number of turns
        /// <summary>
        /// Holds the count itself, 20 by default; SetNumberOfTurns replaces it with a list entry
        /// chosen by index.
        /// </summary>
        int numberOfTurns = 20;
        int[] numberOfTurnsList = new int[] { 1, 3, 5, 7, 10, 20, 50, 500 };
        string[] numberOfTurnsDesc = new string[]{"1 turn", "3 turns", "5 turns", "7 turns"
            , "10 turns","20 turns","50 turns","500 turns"};
        int[] numberOfTurnsImage = new int[] { };
        #endregion

        #endregion Selectable Settings

        /// <summary>
        /// Fixed at 1.5, with no setter or menu entry.
        /// </summary>
        double massRadiusRelationship = 1.5;

        double systemAspectRatio = 1;
        /// <summary>
        /// Starts true, matching the two movement flags, which both start false; each factor setter
        /// recomputes it from those flags.
        /// </summary>
        bool onlyBulletsMove = true;

        #region Public Methods

        #region UI
        /// <summary>
        /// GetSetting(index)
        /// </summary>
        public Setting GetSettingById(int index)
        {
            // Accepts 0 to 13 inclusive. Index 0 passes this check but matches no case in
            // GetValueForIndex, so the result has only parent and id set and null arrays.
            if (index<0 || index>numberOfSettings)
            {
                throw new ArgumentOutOfRangeException();
            }

            return GetValueForIndex(index);
        }

        /// <summary>
        /// GetSettings
        /// </summary>
        public List<Setting> GetSettingsList()
        {
            List<Setting> settings = new List<Setting>();
            return settings; 
        }

        /// <summary>
        /// GetValueForIndex
        /// </summary>
        Setting GetValueForIndex(int index)
        {
            // Setting is a struct, so each call builds a fresh snapshot; changes made through
            // IncrementAndSave reach this object only by way of parent.
            Setting result = new Setting(); //sets default
            // The back reference lets the Setting write its new position back through
            // SetValueOfIndex.
            result.parent = this;
            result.id = index;

            // The ids are not in region order, and each case here must use the same id as the
            // matching case in SetValueOfIndex, or a menu change lands in the wrong field.
            switch (index)
            {
                #region gamemode
                case 11:
                    result.name = "game mode";
                    // gameModeDesc, like gameModeImage, holds Normal and Tournament only.
                    result.settingValue = (int)GameMode;
                    result.enumValues = this.gameModeDesc;
                    result.imageNumbers = this.gameModeImage;
                    break;
                #endregion gamemode

                #region Number of Players
                // Passes the stored index rather than the player count, so it indexes
                // numberOfPlayersDesc directly.
                case 1:
                    result.name = "Number of Players";
                    result.settingValue = this.numberOfPlayersId;
                    result.enumValues = this.numberOfPlayersDesc;
                    result.imageNumbers = this.numberOfPlayersImage;
                    break;
                #endregion Number of Players

                #region Number of Humans
                case 2:
                    result.name = "Number of Humans";
                    // The raw index is passed, so the menu shows the chosen entry even when
                    // NumberOfHumans clamps the count to the number of players.
                    result.settingValue = this.numberOfHumans;
                    result.enumValues = this.numberOfHumansDesc;
                    result.imageNumbers = this.numberOfHumansImage;
                    break;
                #endregion Number of Humans

                #region Ships Per Player
                case 3:
                    result.name = "Ships/player";
                    // Shows the requested entry; the cap applied by NumberOfShipsPerPlayer does
                    // not show here.
                    result.settingValue = this.numberOfShipsPerPlayer;
                    result.enumValues = this.numberOfShipsPerPlayerDesc;
                    result.imageNumbers = this.numberOfShipsPerPlayerImage;
                    break;
                #endregion Ships Per Player

                #region Number Of Celestial Bodies
                case 4:
                    result.name = "Number of Planets";
                    result.settingValue = this.numberOfCelestialBodies;
                    result.enumValues = this.numberOfCelestialBodiesDesc;
                    result.imageNumbers = this.numberOfCelestialBodiesImage;
                    break;
                #endregion Number Of Celestial Bodies

                #region AI Skill Level
                case 5:
                    result.name = "AI Skill";
                    result.settingValue = (int)cpuSkillLevel;
                    result.enumValues = this.cpuSkillLevelDesc;
                    result.imageNumbers = this.cpuSkillLevelImage;
                    break;
                #endregion AI Skill Level

                #region Ship Size
                case 6:
                    result.name = "Ship Size";
                    result.settingValue = this.stationSize;
                    result.enumValues = this.stationSizesDesc;
                    result.imageNumbers = this.stationSizesImage;
                    break;
                #endregion

                #region Number of games
                case 12:
                    result.name = "Number of games";
                    // Passes the position of the game count in numberOfGamesList, which indexes
                    // numberOfGamesDesc.
                    result.settingValue = Array.IndexOf(this.numberOfGamesList, this.NumberOfGames);
                    result.enumValues = this.numberOfGamesDesc;
                    result.imageNumbers = this.numberOfGamesImage;
                    break;
                #endregion Number of games

                #region Scenario
                case 7:
                    result.name = "Scenario";
                    // GetScenarioIndex returns the raw scenario index, the same position that
                    // scenarioList uses.
                    result.settingValue = GetScenarioIndex();
                    result.enumValues = this.scenarioDesc;
                    result.imageNumbers = this.scenarioImage;
                    break;
                #endregion Scenario

                #region Gravity Factor
                // Id 13 is the highest and equals numberOfSettings, which is why GetSettingById
                // lets the bound itself through.
                case 13:
                    result.name = "Gravity Strength";
                    result.settingValue = this.gravityFactor;
                    result.enumValues = this.gravityFactorsDesc;
                    result.imageNumbers = this.gravityFactorsImage;
                    break;
                #endregion

                #region Planet Size
                case 8:
                    result.name = "Planet Size";
                    result.settingValue = this.planetSize;
                    result.enumValues = this.planetSizeDesc;
                    result.imageNumbers = this.planetSizeImage;
                    break;
                #endregion

                #region WildCard Planets
                case 9:
                    result.name = "Wild card planets";
                    // Enum values start at 1, so Off maps to the first description.
                    result.settingValue = (int)this.wildcardPlanets - 1;
                    result.enumValues = this.wildcardPlanetsDesc;
                    result.imageNumbers = this.wildcardPlanetsImage;
                    break;
                #endregion

                #region turn Length
                case 10:
                    result.name = "Turn Length";
                    // Like wildcard planets, the enum value starting at 1 less one indexes the
                    // description array.
                    result.settingValue = (int)turnLength - 1;
                    result.enumValues = this.turnLengthDesc;
                    result.imageNumbers = this.turnLengthImage;
                    break;
                #endregion
            }

            return result;
        }

        /// <summary>
        /// SetValuesOfIndex
        /// </summary>
        void SetValueOfIndex(int index, int valueId)
        {
            // Receives the position from Setting.IncrementAndSave, already wrapped to the length
            // of the description array, and stores it in the form GetValueForIndex reads back.
            switch (index)
            {
                #region gamemode
                case 11:
                    // Cast directly, so position 0 is Normal and 1 is Tournament; because only two
                    // descriptions exist, the menu never reaches Targets or Campaign.
                    this.gameMode = (GameTypes)valueId;
                    break;
                #endregion gamemode

                #region Number of Players
                case 1: //NumberOfPlayers
                    this.numberOfPlayersId = valueId;
                    break;
                #endregion Number of Players

                #region Number of Humans
                case 2: //NumberOfHumans
                    this.numberOfHumans = valueId;
                    break;
                #endregion Number of Humans

                #region Ships Per Player
                case 3: //NumberOfShipsPerPlayer
                    this.numberOfShipsPerPlayer = valueId;
                    break;
                #endregion Ships Per Player

                #region Number Of Celestial Bodies
                case 4: //NumberOfCelestialBodies
                    this.numberOfCelestialBodies = valueId;
                    break;
                #endregion Number Of Celestial Bodies

                #region AI Skill Level
                case 5: //CpuSkillLevel
                    // A direct cast works because the enum values run from 0 to 5 in the same
                    // order as the descriptions.
                    this.cpuSkillLevel = (CpuSkillLevels)valueId;
                    break;
                #endregion AI Skill Level

                #region get/set Ship Size
                case 6: //StationSize
                    this.stationSize = valueId;
                    break;
                #endregion

                #region gravity factor
                case 13: //Gravity Factor
                    this.gravityFactor = valueId;
                    break;
                #endregion gravity factor

                #region Scenario
                case 7:  //Scenario
                    this.scenario = valueId;
                    break;
                #endregion
                
                #region Planet Size
                case 8: //Planet Size
                    this.planetSize = valueId;
                    break;
                #endregion

                #region Wildcard planets
                case 9: //Wildcard Planets
                    // Adds back the one taken off in GetValueForIndex: position 0 becomes Off (1)
                    // and position 3 becomes Few (4).
                    this.wildcardPlanets = (WildCardPlanetsMode)(valueId + 1);
                    break;
                #endregion

                #region turn Length
                case 10: //turn Length
                    // The same shift as wildcard planets, so position 1 becomes Short (2).
                    this.turnLength = (TurnLengthMode)(valueId + 1);
                    break;
                #endregion

                #region number of games
                case 12: //ngames
                    // Turns the UI index into the game count that other code reads.
                    SetNumberOfGames(valueId);
                    break;
                #endregion
            }
        }

        #endregion UI

        #region Accessors

        #region AreAsteroidsDestructable
        /// <summary>
        /// boolean AreAsteroidsDestructable
        /// </summary>
        public bool AreAsteroidsDestructable { get { return this.destructablePlanets != DestructablePlanetsMode.None; } }
        #endregion

        #region ArePlanetsDestructable
        /// <summary>
        /// boolean ArePlanetsDestructable
        /// </summary>
        public bool ArePlanetsDestructable { get { return this.destructablePlanets == DestructablePlanetsMode.Planets; } }

        //Setter
        void SetDestructablePlanets(int number) { this.destructablePlanets = (DestructablePlanetsMode)number; }
        #endregion

        #region NumberOfPlayers
        /// <summary>
        /// get/set the number of players
        /// </summary>
        public int NumberOfPlayers { get { return this.numberOfPlayersList[this.numberOfPlayersId]; } }

        //setter
        void SetNumberOFPlayersId(int number)
        {
            // Expects an index from 0 to 6, because NumberOfPlayers reads numberOfPlayersList with
            // it.
            this.numberOfPlayersId = number;
        }

        #endregion NumberOfPlayers

        #region NumberOfHumans
        /// <summary>
        /// gets / sets the number of human players in a game
        /// </summary>
        public int NumberOfHumans { get { return this.numberOfHumansList[this.numberOfHumans] <= this.numberOfPlayersList[this.numberOfPlayersId] ? this.numberOfHumansList[this.numberOfHumans] : this.numberOfPlayersList[this.numberOfPlayersId]; } }

        //Setter
        void SetNumberOFHumans(int number) { this.numberOfHumans = number; }
        #endregion NumberOfHumans

        #region MaxNumberOfCelestialBodies
        /// <summary>
        /// int MaxNumberOfCelestialBodies
        /// </summary>
        public int MaxNumberOfCelestialBodies { get { return this.numberOfCelestialBodiesList[this.numberOfCelestialBodies]; } }

        //Setter
        void SetNumberOfPlanets(int id)
        {
            // Index into numberOfCelestialBodiesList, from 0 to 6; it is not a body count.
            this.numberOfCelestialBodies = id;
        }
        #endregion MaxNumberOfCelestialBodies

        #region StationSize
        /// <summary>
        /// gets / sets the size of the space station
        /// </summary>
        public double StationSize { get { return this.stationSizes[this.stationSize]; } }

        //Setter
        void SetStationSize(int id) { this.stationSize = id; }
        #endregion StationSize

        #region CpuSkillLevel
        /// <summary>
        /// gets the skill level of the computer
        /// </summary>
        public CpuSkillLevels CpuSkillLevel { get { return this.cpuSkillLevel; } }
        #endregion CpuSkillLevel

        #region GravityFactor
        /// <summary>
        /// gets / sets the factor applied to the force of gravity.  *1000d
        /// </summary>
        public double GravityFactor { get { return this.gravityFactors[this.gravityFactor]; } }

        //setter
        void SetGravityFactor(int gravityFactor) { this.gravityFactor = gravityFactor;  }
        #endregion GravityFactor

        #region GameMode
        /// <summary>
        /// gets / sets the gameMode
        /// </summary>
        public GameTypes GameMode { get { return this.gameMode; } set { this.gameMode = value; } }

        //Setter
        public void SetGameMode(int gameModeId)
        {
            // Takes the enum value itself, 0 to 3, whereas the menu path only ever reaches 0 and
            // 1.
            gameMode = (GameTypes)gameModeId;
        }
        #endregion GameModell

        #region NumberOfShipsPerPlayer
        /// <summary>
        /// gets / sets the number of ships per player.  
        /// this is adjusted to a maximum total.  this means that the number is adjusted down
        /// if the number is too high.  the do not adjust higher for smallers numbers
        /// so as not to stop the next game setting from allowing the more ships for less players
        /// </summary>
        public int NumberOfShipsPerPlayer { get { return this.numberOfShipsPerPlayerList[this.numberOfShipsPerPlayer] * this.NumberOfPlayers <= this.maxTotalShips ? this.numberOfShipsPerPlayerList[this.numberOfShipsPerPlayer] : this.maxTotalShips / this.NumberOfPlayers; } }

        //setter
        void SetNumberOfShipsPerPlayer(int number) { this.numberOfShipsPerPlayer = number; }
        #endregion NumberOfShipsPerPlayer

        #region NumberOfGames
        /// <summary>
        /// number of games in this session
        /// </summary>
        public int NumberOfGames { get { return this.numberOfGames; } }

        //Setter
        void SetNumberOfGames(int index){ this.numberOfGames = this.numberOfGamesList[index]; }
        #endregion

        #region PlanetSizeMultiplier
        /// <summary>
        /// gets / sets the planetSizeMultiplier
        /// </summary>
        public double PlanetSize { get { return this.planetSizeList[this.planetSize]; } }

        //setter
        void SetPlanetSize(int index) { this.planetSize = index; }
        #endregion

        #region Scenario
        /// <summary>
        /// gets / sets the scenario for the system model
        /// </summary>
        public Scenario.ScenarioType Scenario { get { return this.scenarioList[this.scenario]; } }

        //Getter
        int GetScenarioIndex() { return this.scenario; }

        //Setter
        void SetScenario(int index) { this.scenario = index; }
        #endregion

        #region WildCard Planets
        /// <summary>
        /// get / set the wild card planets
        /// </summary>
        public WildCardPlanetsMode WildcardPlanets { get { return this.wildcardPlanets; } set { this.wildcardPlanets = value; } }

        //Setter
        public void SetWildcardPlanets(int wildcardPlanetsId)
        {
            // Takes the enum value, 1 to 4, not the menu position that SetValueOfIndex receives.
            this.WildcardPlanets = (WildCardPlanetsMode)wildcardPlanetsId;
        }
        #endregion

        #region TurnLength

        /// <summary>
        /// gets/sets the TurnLength
        /// </summary>
        public TurnLengthMode TurnLength { get { return this.turnLength; } set { this.turnLength = value; } }

        public void SetTurnLength(int turnLengthId)
        {
            // Like SetWildcardPlanets, this expects the enum value 1 to 4 rather than a menu
            // position.
            this.TurnLength = (TurnLengthMode)turnLengthId;
        }

        #endregion


        #region NumberOfTurns
        /// <summary>
        /// gets the number of turns
        /// </summary>
        public int NumberOfTurns { get { return this.numberOfTurns; } }

        //Setter
        void SetNumberOfTurns(int index) { this.numberOfTurns = this.numberOfTurnsList[index]; }
        #endregion

        #region MassRadiusRelationship
        /// <summary>
        /// returns the mass/radius relationship
        /// </summary>
        public double MassRadiusRelationship { get { return this.massRadiusRelationship; } }
        #endregion

        #region SystemAspectRatio
        /// <summary>
        /// gets / sets the system Aspect Ratio
        /// </summary>
        public double SystemAspectRatio { get { return this.systemAspectRatio; } set { this.systemAspectRatio = value; } }
        #endregion

        #region OnlyBulletsMove Flag
        /// <summary>
        /// remembers whether only the bullets should move
        /// </summary>
        public bool OnlyBulletsMove { get { return this.onlyBulletsMove; } set { this.onlyBulletsMove = value; } }
        #endregion

        #region PlanetMovementFactor
        /// <summary>
        /// False by default, so with both factors at 0 neither planets nor ships move.
        /// </summary>
        bool doPlanetsMove;

        /// <summary>
        /// determines whether this setting allows the planets to move at all
        /// </summary>
        public bool DoPlanetsMove { get { return this.doPlanetsMove; } set { this.doPlanetsMove = value; } }

        double planetMovementFactor;

        /// <summary>
        /// Setting the factor keeps DoPlanetsMove and OnlyBulletsMove consistent; assigning
        /// DoPlanetsMove directly leaves OnlyBulletsMove as it was.
        /// </summary>
        public double PlanetMovementFactor
        {
            get { return planetMovementFactor; }
            set 
            {   planetMovementFactor = value;
                // Any nonzero value, negative ones included, turns planet movement on.
                DoPlanetsMove = PlanetMovementFactor != 0;
                // Must run after DoPlanetsMove is updated because it reads the new flag; for
                // example, planets 0.5 and ships 0 give DoPlanetsMove true and OnlyBulletsMove
                // false.
                OnlyBulletsMove = (this.DoPlanetsMove == false && this.DoShipsMove == false); 
            }
        }
        #endregion

        #region ShipMovementFactor
        bool doShipsMove;

        /// <summary>
        /// determines whether this setting allows the ships to move at all
        /// this will have to be changed if we allow different factors for different planets
        /// </summary>
        public bool DoShipsMove { get { return this.doShipsMove; } set { this.doShipsMove = value; } }

        double shipMovementFactor;

        /// <summary>
        /// Mirrors PlanetMovementFactor for ships; since both setters recompute OnlyBulletsMove
        /// from both flags, setting them in either order gives the same result.
        /// </summary>
        public double ShipMovementFactor
        {
            get { return shipMovementFactor; }
            set 
            { shipMovementFactor = value;
            // Zero here, with planet movement also off, sets OnlyBulletsMove back to true.
            DoShipsMove = ShipMovementFactor != 0;
            OnlyBulletsMove = (this.DoPlanetsMove == false && this.DoShipsMove == false);
            }
        }
        #endregion

        #endregion Accessors

        #endregion Public Methods

        #region GameSetting
        /// <summary>
        /// GameSetting
        /// </summary>
        public struct Setting
        {

            #region public Members

            /// <summary>
            /// The menu id, 1 to 13, that SetValueOfIndex uses to pick the field to write.
            /// </summary>
            public int id;

            /// <summary>
            /// name
            /// </summary>
            public string name;

            /// <summary>
            /// setting value
            /// </summary>
            public int settingValue;

            /// <summary>
            /// GameSettings is a class, so this reference is shared: writes through it reach the
            /// real settings even though the Setting itself is copied by value.
            /// </summary>
            public GameSettings parent;

            #endregion Public Members

            /// <summary>
            /// Descriptions by position; its Length sets where IncrementAndSave wraps back to 0.
            /// </summary>
            public string[] enumValues;

            /// <summary>
            /// Parallel to enumValues by position; GetImageNumber indexes it with settingValue.
            /// </summary>
            public int[] imageNumbers;

            #region Public Methods
            /// <summary>
            /// get description for current value
            /// </summary>
            public string GetDesc() { return this.enumValues[this.settingValue]; }

            /// <summary>
            /// Throws when settingValue is outside imageNumbers.
            /// </summary>
            public int GetImageNumber() { return this.imageNumbers[this.settingValue]; }

            /// <summary>
            /// enumerates through the setting value rolls over at end of enumValues
            /// then calls parent.SetValueOfIndex() to save the value
            /// </summary>
            public void IncrementAndSave()
            {
                // Changes only this copy of the struct, so repeated presses advance only if the
                // caller keeps using the same variable.
                this.settingValue++;
                // Wrap example: with the two game modes, 1 becomes 2, which reaches Length 2, so
                // the position returns to 0.
                if (settingValue >= this.enumValues.Length) { this.settingValue = 0; }
                // SetValueOfIndex is private to GameSettings but can be reached from this nested
                // struct.
                parent.SetValueOfIndex(this.id, this.settingValue); 
            }

            #endregion Public Methods
        }
        #endregion
    }
}
