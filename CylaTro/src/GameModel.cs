/*
 * Runs a turn-based game in one star system, switching between an input phase and a simulation
 * phase. In the input phase human players step through their ships, each showing its firing
 * solution; in the simulation phase every player thinks, weapons fire and the system is advanced
 * in ticks. A subclass supplies the system through CreateSystem plus the drawing and message
 * hooks, and after construction GenerateSystem fills the system and picks the first player. Each
 * SimulationTick call moves objects and particles, removes the dead and may end the phase through
 * StopSimulation, which settles hyperspace jumps, checks for a winner or draw and either opens the
 * next input phase or finishes the sub-game or game. CurrentState, currentSystem, the players
 * list, currentPlayer, turnCount and stats are shared by all these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaTro
{
    public abstract class GameModel
    {
        /// <summary>
        /// CurrentState moves from Inputing to Thinking to Simulating to CompletedSimulation, then
        /// back to Inputing, or on to FinishedSubGame or FinishedGame when a result is found.
        /// NotStarted is the default the field holds until first set.
        /// </summary>
        public enum GameState
        {
            NotStarted,
            Inputing,
            Thinking,
            Simulating,
            CompletedSimulation,
            FinishedSubGame,
            FinishedGame
        }

        /// <summary>
        /// Public, so any caller may set it; StopSimulation reads it after CheckVictoryConditions
        /// to decide what happens next.
        /// </summary>
        public GameModel.GameState CurrentState;


        StarSystemModel currentSystem;
        public StarSystemModel CurrentSystem
        {
            get { return currentSystem; }
        }

        /// <summary>
        /// Counts finished simulation phases in the current sub-game: raised at the end of
        /// StopSimulation, after the victory check, and reset to 0 by NextSubGame.
        /// </summary>
        protected int turnCount = 0;

        int gameNumber;
        public int GameNumber
        {
            get { return gameNumber; }
            set { gameNumber = value; }
        }
        GameSettings gameSettings;
        public GameSettings GameSettings
        {
            get { return gameSettings; }
            set { gameSettings = value; }
        }





        string winningMessage = "";
        public string WinningMessage
        {
            get { return winningMessage; }
            set { winningMessage = value; }
        }

        /// <summary>
        /// Each SimulationTick adds this many to itterations; with 6, DoNItterations makes 5 full
        /// object steps and one particle pass aged by 6 time steps.
        /// </summary>
        int itterationsPerDisplay = 6;
        int timeOfSimulation = 4;
        List<Player> players = new List<Player>();
        public List<Player> Players
        {
            get { return players; }
        }

        Player currentPlayer;
        public Player CurrentPlayer
        {
            get { return currentPlayer; }
        }


        /// <summary>
        /// Reads through CurrentPlayer, so it throws NullReferenceException while no player is
        /// current, as after the last player in the list ends a turn.
        /// </summary>
        public ShipModel CurrentShip
        {
            get { return CurrentPlayer.CurrentShip; }
        }

        protected Stats stats = new Stats();

        protected GameCanvasBase gameCanvas;
        /// <summary>
        /// When false, SimulationTick steps the simulation without drawing.
        /// </summary>
        protected bool doDisplay = true;
        /// <summary>
        /// When false, next and previous ship only cycle within the current player's fleet; when
        /// true, passing the last or first ship hands over to the next human player.
        /// </summary>
        protected bool doCycleThroughPlayers = false;

        /// <summary>
        /// Steps simulated since StartSimulation reset it; SimulationTick ends the phase once it
        /// passes 6000.
        /// </summary>
        long itterations = 0;


        /// <summary>
        /// Scratch lists reused by the removal methods: dead objects are gathered first and removed
        /// in a second loop, because removing from a List&lt;T&gt; inside its own foreach throws
        /// InvalidOperationException. particlePool receives every removed particle and is emptied
        /// at the end of each simulation.
        /// </summary>
        List<ParticleModel> deadParticles = new List<ParticleModel>();
        public List<ParticleModel> particlePool = new List<ParticleModel>();
        List<PlanetModel> deadPlanets = new List<PlanetModel>();
        List<BulletModel> deadBullets = new List<BulletModel>();
        List<ShipModel> deadShips = new List<ShipModel>();

        public GameModel(GameSettings settingsToUse)
        {
            gameSettings = settingsToUse;
            // The game plays with the settings' gravity: 10, the normal G, times GravityFactor.
            Constants.Instance.G = 10 * settingsToUse.GravityFactor;
            // CreateSystem is abstract and runs inside this base constructor, so an override runs
            // before the derived class's constructor body and cannot rely on fields that body
            // sets.
            currentSystem = CreateSystem();
        }//constructor



        public abstract StarSystemModel CreateSystem();

        /// <summary>
        /// The system fills itself from the settings and is handed this game; players[0] must exist
        /// afterwards, or the indexer throws ArgumentOutOfRangeException. The first player in the
        /// list becomes current whether or not it is human or alive.
        /// </summary>
        public void GenerateSystem(GameSettings settingsToUse)
        {
            currentSystem.GenerateFromGameSettings(settingsToUse, this);
            currentPlayer = players[0];
            CurrentShip.IsShowingFiringSolution = true;
        }
        /// <summary>
        /// Same as GenerateSystem but keeps the existing players list; NextSubGame uses it when a
        /// tournament moves to a fresh system.
        /// </summary>
        public void GenerateSystemNoNewPlayers(GameSettings settingsToUse)
        {
            currentSystem.GenerateFromGameSettingsWithExistingPlayers(settingsToUse, this);
            currentPlayer = players[0];
            CurrentShip.IsShowingFiringSolution = true; 
        }

        public void SetGameCanvas(GameCanvasBase gc)
        {
            gameCanvas = gc;
        }



        /// <summary>
        /// True only when the current player sits at the last list position, alive or not; with no
        /// current player it is false. GetIndexForPlayer throws if the current player is not in the
        /// list.
        /// </summary>
        public bool IsLastPlayer
        {
            get
            {
                if (CurrentPlayer == null)
                {
                    return false; 
                }
                return GetIndexForPlayer(CurrentPlayer) == players.Count - 1;
            }
        }



        public virtual void UpdateGui(string message)
        {
            
        }

        /// <summary>
        /// Order matters: every player, human or not, runs Think against the current system while
        /// the state is Thinking; only then are firing solutions hidden and weapons fired under
        /// Simulating. Resetting itterations makes the 6000-step cap count from this start.
        /// </summary>
        public virtual void StartSimulation()
        {
            CurrentState = GameState.Thinking;
            Think();
            HideAllFiringSolutions();
            CurrentState = GameState.Simulating;
            FireWeapons();
            itterations = 0;
        }//start

        private void Think()
        {
            foreach (Player player in players)
            {
                player.Think(CurrentSystem, this);
            }
        }//think

        public virtual void StartInputtingMode()
        {
            CurrentState = GameState.Inputing;
        }

        /// <summary>
        /// Hyperspace jumps are settled and dead or sleeping objects removed before the victory
        /// check, so each player has already dropped its dead ships when aliveness is tested.
        /// turnCount is raised only after the check, which is why CheckVictoryConditions adds one
        /// to it.
        /// </summary>
        public virtual void StopSimulation()
        {
            CurrentState = GameState.CompletedSimulation;
            DoHyperspace();
            RemoveDeadObjects(true);
            particlePool.Clear();
            CheckVictoryConditions();
            turnCount++;


            // Still CompletedSimulation means no result: a new input phase opens at the first
            // alive human, and if there is none MoveToFirstShip starts the next simulation at
            // once. FinishedGame takes neither branch, since GameOver has already run inside the
            // victory check.
            if (CurrentState == GameState.CompletedSimulation)
            {
                StartInputtingMode();
                MoveToFirstShip();
            }
            else if (CurrentState == GameState.FinishedSubGame)
            {
                ShowScoreBoard(); 
            }

        }

        /// <summary>
        /// Empty hook, called by StopSimulation when a sub-game has finished.
        /// </summary>
        public virtual void ShowScoreBoard()
        {
            
        }

        /// <summary>
        /// Every ship whose chosen action is Hyperspace is handed to the system to jump; this runs
        /// once per simulation, at its end.
        /// </summary>
        private void DoHyperspace()
        {
            foreach (ShipModel tempShip in currentSystem.Ships)
            {
                if (tempShip.CurrentFiringSolution.ChosenAction == FiringSolution.Action.Hyperspace)
                {
                    currentSystem.Hyperspace(tempShip);
                }
            }
        }

        /// <summary>
        /// Only Tournament mode builds a new system, until NumberOfGames have been played. For
        /// other modes this only raises GameNumber.
        /// </summary>
        public void NextSubGame()
        {

            GameNumber++;
            // GameNumber is raised first, so starting from 0 with NumberOfGames 3, fresh systems
            // are built at GameNumber 1 and 2, and the call that reaches 3 changes nothing else.
            if (this.GameSettings.GameMode == GameSettings.GameTypes.Tournament && GameNumber < this.GameSettings.NumberOfGames)
            {
                // The old system clears its drawing while it is still reachable; after the next
                // line nothing here refers to it.
                currentSystem.Clear(gameCanvas);

                currentSystem = CreateSystem();

                GenerateSystemNoNewPlayers(this.GameSettings);
                MoveToFirstShip();
                Display();

                StartInputtingMode();
                // Resetting turnCount makes NumberOfTurns a limit per sub-game, not per
                // tournament.
                turnCount = 0;

                HideWinnerMessage();
            }


        }
        /// <summary>
        /// More than one player alive means play goes on, unless no humans remain outside
        /// Tournament or the last of NumberOfTurns has been played, which is a draw. Exactly one
        /// alive means a winner. None alive means a draw; both draw branches give the same result
        /// whatever the turn count.
        /// </summary>
        private void CheckVictoryConditions()
        {
            int aliveCount = 0;
            Player alivePlayer = null;

            int humansAliveCount = 0;

            // alivePlayer ends as the last alive player in list order; it is used only when
            // exactly one is alive.
            foreach (Player tempPlayer in players)
            {
                if (tempPlayer.IsAive())
                {
                    aliveCount++;
                    alivePlayer = tempPlayer;
                    if (tempPlayer.IsHuman)
                    {
                        humansAliveCount++;
                    }
                }
            }
            // With several players alive and NumberOfTurns 10, the draw falls when turnCount is 9,
            // during the tenth simulation.
            if (aliveCount > 1)
            {
                if (humansAliveCount == 0 && this.GameSettings.GameMode != GameSettings.GameTypes.Tournament)
                {
                    NoHumansLeft();
                }
                // turnCount does not count this turn yet.
                else if (turnCount + 1 >= this.GameSettings.NumberOfTurns)
                {
                    WeHaveADraw();
                }
                return;
            }
            else if (aliveCount == 1)
            {
                WeHaveAWinner(alivePlayer);
                return;
            }
            if (turnCount > this.GameSettings.NumberOfTurns)
            {
                WeHaveADraw();
                return;
            }
            WeHaveADraw();
        }

        public abstract void GameOver();
        public abstract void ShowWinnerMessage();
        public abstract void HideWinnerMessage();

        /// <summary>
        /// Records a draw with WinnerId -1 and, for each alive player, their Id mapped to ship
        /// count; Dictionary.Add throws ArgumentException if two alive players share an Id. The
        /// state is set before ShowWinnerMessage and GameOver run, and Display draws the last frame
        /// before GameOver.
        /// </summary>
        private void WeHaveADraw()
        {
            CurrentState = IsMultiGame() ?  GameState.FinishedSubGame : GameState.FinishedGame;
            WinningMessage = "Nobody wins!";
            ShowWinnerMessage();

            Stats.GameStats gStats = new Stats.GameStats();
            gStats.Surviors = new Dictionary<int, int>();
            gStats.Result = Stats.GameStats.GameResult.Draw;
            gStats.GameId = gameNumber;
            gStats.WinnerId = -1;
            foreach (Player tempPlayer in players)
            {
                if (tempPlayer.IsAive())
                {
                    gStats.Surviors.Add(tempPlayer.Id, tempPlayer.Ships.Count);
                }
            }

            stats.UpdateForGame(gStats);



            Display();
            GameOver();
        }

        /// <summary>
        /// Unlike a draw or a win, this outcome sends nothing to stats.
        /// </summary>
        private void NoHumansLeft()
        {
            CurrentState = IsMultiGame() ? GameState.FinishedSubGame : GameState.FinishedGame;
            WinningMessage = "No humans left!";
            ShowWinnerMessage();

            Display();
            GameOver();
        }

        /// <summary>
        /// In these three modes a result ends only the sub-game; in any other mode it ends the
        /// game.
        /// </summary>
        public bool IsMultiGame()
        {
            return GameSettings.GameMode == GameSettings.GameTypes.Campaign
                 || GameSettings.GameMode == GameSettings.GameTypes.Targets
                 || GameSettings.GameMode == GameSettings.GameTypes.Tournament;
        }

        /// <summary>
        /// The result is recorded as a Win, with the winner's id.
        /// </summary>
        private void WeHaveAWinner(Player alivePlayer)
        {
            CurrentState = IsMultiGame() ? GameState.FinishedSubGame : GameState.FinishedGame;
            WinningMessage = alivePlayer.DisplayName + " wins!";
            ShowWinnerMessage();

            Stats.GameStats gStats = new Stats.GameStats();
            gStats.Surviors = new Dictionary<int, int>();
            gStats.Result = Stats.GameStats.GameResult.Win;
            gStats.GameId = gameNumber;
            gStats.WinnerId = alivePlayer.Id;
            // Only the winner is alive here, so Surviors gets one entry: the winner's Id and ship
            // count.
            foreach (Player tempPlayer in players)
            {
                if (tempPlayer.IsAive())
                {
                    gStats.Surviors.Add(tempPlayer.Id, tempPlayer.Ships.Count);
                }
            }
            stats.UpdateForGame(gStats);





            Display();
            GameOver();
        }

        /// <summary>
        /// Delegates to the stats gathered from bullets and game results.
        /// </summary>
        public Stats.ScoreRow[] GetScore()
        {
            return stats.GetScoreBoard();
        }

        protected long Itterations
        {
            get { return itterations; }
            set { itterations = value; }
        }
        /// <summary>
        /// Each tick adds 6, so itterations reaches 6000 after 1000 ticks, which is not yet over
        /// the cap; tick 1001 reaches 6006 and calls StopSimulation. Boundary checks run after
        /// drawing, so a bullet past the edge is still drawn in that frame.
        /// </summary>
        public virtual void SimulationTick()
        {
            DoNItterations(itterationsPerDisplay);
            itterations +=itterationsPerDisplay;
            if (doDisplay)
            {
                Display();
            }
            CheckBoundaryConditions();
            if (itterations > 6000)
            {
                StopSimulation();
            }
        }

        /// <summary>
        /// The loop starts at 1, so N of 6 gives 5 object steps; particles then get a single pass,
        /// in which they move once but age by N time steps.
        /// </summary>
        private void DoNItterations(long N)
        {
            for (int i = 1; i < N; i++)
            {
                DoItteration();
            }
            ItterateParticles(N);
        }

        /// <summary>
        /// Advances particles once per tick: accelerations from planets alone are set for every
        /// alive particle before any particle moves, then each alive particle moves once and ages
        /// by TimeStep times N.
        /// </summary>
        private void ItterateParticles(long N)
        {
            foreach (CelestialObject celestialObject in currentSystem.Particles)
            {
                if (celestialObject.CurrentState == CelestialObject.State.Alive)
                {
                    celestialObject.ClearAcceleration();
                    foreach (CelestialObject planet in currentSystem.Planets)
                    {
                        celestialObject.AddAccelerationDueTo(planet);
                    }
                }
            }
            foreach (CelestialObject celestialObject in currentSystem.Particles)
            {
                if (celestialObject.CurrentState == CelestialObject.State.Alive)
                {
                    celestialObject.Move();
                }
                
            }


            double timeToAge = Constants.Instance.TimeStep * N;
            foreach (ParticleModel particle in currentSystem.Particles)
            {
                if (particle.CurrentState == CelestialObject.State.Alive)
                {
                    particle.Age(timeToAge);
                    // Blast particles never collide with planets; every other alive particle tests
                    // each planet.
                    if (particle.ParticleType != ParticleModel.ParticleTypes.Blast)
                    {
                        foreach (CelestialObject planet in currentSystem.Planets)
                        {
                            particle.CollideWith(planet);
                        }
                    }
                }
            }


            // Once more than 200 particles exist, 4 picked at random are told to Die each pass; a
            // pick may repeat or hit one already dead, so fewer may actually be removed.
            int numberToKill = 4;
            int largeEnough = 200;
            if (currentSystem.Particles.Count > largeEnough)
            {
                for (int r = 0; r < numberToKill; r++)
                {
                    currentSystem.Particles[Randomizer.LinearRangeOfInt(0, currentSystem.Particles.Count - 1)].Die();
                }
            }


            // Sleeping particles are kept; only Dead ones are removed before children spawn.
            RemoveDeadParticles(false);
            currentSystem.SpawnChildParticles();
        }


        /// <summary>
        /// A bullet vanishes when GetDistanceSquaredTo, given the system width and height, exceeds
        /// the boundary radius squared; comparing squares avoids a square root. Ships and particles
        /// are not tested.
        /// </summary>
        private void CheckBoundaryConditions()
        {
            foreach (CelestialObject bullect in currentSystem.Bullets)
            {
                if (bullect.GetDistanceSquaredTo(CurrentSystem.SystemWidth, CurrentSystem.SystemHeight) > CurrentSystem.SystemBoundaryRadiusSquared)
                {
                    bullect.Vanish();
                }
            }
        }
        /// <summary>
        /// One object step: the system steps its bodies with the DoPlanetsMove setting, spawns
        /// children, then Dead objects are removed while Sleeping ones stay.
        /// </summary>
        private void DoItteration()
        {
            currentSystem.DoItteration(gameSettings.DoPlanetsMove);
            currentSystem.SpawnChildren();
            RemoveDeadObjects(false);
        }

        /// <summary>
        /// Dead particles, and Sleeping ones when removeSleeping is true, are cleared from the
        /// canvas, taken out of the system and added to particlePool.
        /// </summary>
        public virtual void RemoveDeadParticles(bool removeSleeping)
        {
            deadParticles.Clear();
            foreach (ParticleModel particle in currentSystem.Particles)
            {
                if (particle.CurrentState == CelestialObject.State.Dead || (removeSleeping && particle.CurrentState == CelestialObject.State.Sleeping))
                {
                    deadParticles.Add(particle);
                }
            }
            foreach (ParticleModel particle in deadParticles)
            {
                particle.Clear(gameCanvas);
                currentSystem.Particles.Remove(particle);
                particlePool.Add(particle);
            }
        }
        public virtual void RemoveDeadObjects(bool removeSleeping)
        {
            deadBullets.Clear();

            // Each bullet's ApplyStats runs as it is found, before removal, including sleeping
            // bullets when removeSleeping is true; stats is passed by ref, so the call may replace
            // the shared Stats object.
            foreach (BulletModel bullet in currentSystem.Bullets)
            {
                if (bullet.CurrentState == CelestialObject.State.Dead
                    || (removeSleeping && bullet.CurrentState == CelestialObject.State.Sleeping))
                {
                    deadBullets.Add(bullet);
                    bullet.ApplyStats(ref stats);
                }
            }
            foreach (BulletModel bullet in deadBullets)
            {
                bullet.Clear(gameCanvas);
                currentSystem.Bullets.Remove(bullet);
            }

            // Ships and planets are removed only when Dead, whatever removeSleeping says; after
            // ships leave the system, each player is told to remove its own dead ships.
            deadShips.Clear();
            foreach (ShipModel ship in currentSystem.Ships)
            {
                if (ship.CurrentState == CelestialObject.State.Dead)
                {
                    deadShips.Add(ship);
                }
            }
            foreach (ShipModel ship in deadShips)
            {
                ship.Clear(gameCanvas);
                currentSystem.Ships.Remove(ship);
            }
            foreach (Player tempPlayer in players)
            {
                tempPlayer.RemoveDeadShips();
            }

            deadPlanets.Clear();
            foreach (PlanetModel planet in currentSystem.Planets)
            {
                if (planet.CurrentState == CelestialObject.State.Dead)
                {
                    deadPlanets.Add(planet);
                }
            }
            foreach (PlanetModel planet in deadPlanets)
            {
                planet.Clear(gameCanvas);
                currentSystem.Planets.Remove(planet);
            }

        }//RemoveDeadObjects


        private void FireWeapons()
        {
            currentSystem.FireWeapons();
        }
        /// <summary>
        /// Scans forward from just after the current player, or from index 0 when none is current,
        /// skipping players that are not alive or not human, and returns null at the list end. With
        /// players [human A, computer B, dead human C, human D] and A current it returns D; with D
        /// current it returns null. With no current player the list must not be empty.
        /// </summary>
        private Player GetNextPlayer()
        {
            Player nextPlayer = null;
            int currentPlayerIndex;
            if (currentPlayer == null)
            {
                currentPlayerIndex = 0;
            }
            else
            {
                currentPlayerIndex = GetIndexForPlayer(currentPlayer) + 1;
                if (currentPlayerIndex >= players.Count)
                {
                    return null;
                }
            }
            nextPlayer = players[currentPlayerIndex];
            while (  (!nextPlayer.IsAive() || !nextPlayer.IsHuman))
            {
                currentPlayerIndex++;
                if (currentPlayerIndex == players.Count)
                {
                    return null;
                }
                nextPlayer = players[currentPlayerIndex];
            }
            nextPlayer = players[currentPlayerIndex];
            return nextPlayer;
        }
        /// <summary>
        /// Returns the list position of the player compared with ==, throwing ArgumentException
        /// when it is absent.
        /// </summary>
        private int GetIndexForPlayer(Player playerToFind)
        {
            int i = 0;
            foreach (Player tempPlayer in players)
            {
                if (tempPlayer == playerToFind)
                {
                    return i;
                }
                i++;
            }
            throw new ArgumentException("Player not found in list. Player:" + playerToFind.ToString());
        }


        /// <summary>
        /// Clearing currentPlayer first makes GetNextPlayer start at index 0. With no alive human
        /// the next simulation starts at once; otherwise that player's first ship is selected and
        /// shown, so its Ships list must not be empty.
        /// </summary>
        internal void MoveToFirstShip()
        {
            currentPlayer = null;
            currentPlayer = GetNextPlayer();
            if (currentPlayer == null)
            {
                StartSimulation();
            }
            else
            {
                currentPlayer.CurrentShip = currentPlayer.Ships[0];
                currentPlayer.CurrentShip.IsShowingFiringSolution = true;
            }
        }

        /// <summary>
        /// Without player cycling, or before the last ship, the current player steps to its next
        /// ship. With cycling on the last ship, the next human player keeps the ship it already had
        /// selected; if none remains, the simulation starts and no solution is shown.
        /// </summary>
        internal void MoveToNextShip()
        {
            CurrentShip.IsShowingFiringSolution = false;
            if (CurrentPlayer.IsLastShip && doCycleThroughPlayers)
            {
                currentPlayer = GetNextPlayer();
                if (currentPlayer == null)
                {
                    StartSimulation();
                    return;
                }
            }
            else
            {
                CurrentPlayer.MoveToNextShip();
            }
            CurrentShip.IsShowingFiringSolution = true;
        }
        public void HideAllFiringSolutions()
        {
            foreach (Player tempPlayer in players)
            {
                foreach (ShipModel tempShip in tempPlayer.Ships)
                {
                    tempShip.IsShowingFiringSolution = false;
                }
            }
        }
        private void MoveToPreviousShip()
        {
            CurrentShip.IsShowingFiringSolution = false;
            if (CurrentPlayer.IsFirstShip && doCycleThroughPlayers)
            {
                // Moving back from the first ship goes to the next player, not the previous one;
                // with no later human player the current player stays.
                currentPlayer = GetNextPlayer() ?? currentPlayer;
            }
            // MoveToPrevShip runs on whichever player is now current, so after a hand-over the new
            // player's selection also steps back one.
            CurrentPlayer.MoveToPrevShip();
            CurrentShip.IsShowingFiringSolution = true;
        }

        /// <summary>
        /// Colours come from the id, and the first player created becomes current. Ids are not
        /// checked for uniqueness, but a repeated id among alive players makes the result stats
        /// throw.
        /// </summary>
        public Player CreateNewPlayer(string playerName, int id)
        {
            Player player = new Player();
            player.DisplayName = playerName;
            player.MainColour = Player.GetMainColourForPlayer(id);
            player.SecondaryColour = Player.GetSecondaryColourForPlayer(id);
            player.Id = id;
            
            if (players.Count == 0)
            {
                currentPlayer = player;
            }
            
            players.Add(player);
            return player;
        }

        /// <summary>
        /// When the current player is last in the list, the simulation starts and GetNextPlayer,
        /// scanning past the end, leaves no current player. Otherwise the turn passes to the next
        /// alive human; if there is none, the simulation starts and the scan restarts from index 0,
        /// making the first alive human current.
        /// </summary>
        public void EndTurn()
        {
            if (IsLastPlayer)
            {
                CurrentState = GameState.Simulating;
                StartSimulation();
                currentPlayer = GetNextPlayer();
                
            }
            else
            {
                CurrentPlayer.CurrentShip.IsShowingFiringSolution = false;
                currentPlayer = GetNextPlayer();
                if (currentPlayer == null)
                {
                    StartSimulation();
                    currentPlayer = GetNextPlayer();
                }
                else
                {
                    CurrentPlayer.CurrentShip.IsShowingFiringSolution = true;
                }
            }
        }
        public void NextShip()
        {
            MoveToNextShip();
        }

        public void PreviousShip()
        {
            MoveToPreviousShip();
        }

        /// <summary>
        /// Each DisplayXOnly method draws one kind of object on the canvas passed in, which may
        /// differ from the stored gameCanvas.
        /// </summary>
        public virtual void DisplayShipsOnly(GameCanvasBase gameCanvas)
        {
            currentSystem.DisplayShips(gameCanvas);
        }

        public virtual void DisplayParticlesOnly(GameCanvasBase gameCanvas)
        {
            currentSystem.DisplayParticles(gameCanvas);
        }

        public virtual void DisplayPlanetsOnly(GameCanvasBase gameCanvas)
        {
            currentSystem.DisplayPlanets(gameCanvas);
        }

        public virtual void DisplayBulletsOnly(GameCanvasBase gameCanvas)
        {
            currentSystem.DisplayBullets(gameCanvas);
        }


        /// <summary>
        /// Draws the whole system on the stored canvas, then calls DisplayInformation with the same
        /// canvas.
        /// </summary>
        public virtual void Display()
        {
            currentSystem.Display(gameCanvas);
            DisplayInformation(gameCanvas);
        }

        /// <summary>
        /// Empty hook run after the system is drawn on each Display call.
        /// </summary>
        protected virtual void DisplayInformation(GameCanvasBase gcb)
        {
        }
    }//class
}
