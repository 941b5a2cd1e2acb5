/*
 * Gathers one record per fired shot and one per finished game, and builds a scoreboard from them
 * on request. Scoreboard rows come only from shot records, so a player with no recorded shots gets
 * no row. ResetStats clears shot records only; game results build up across resets.
 */
namespace CylaTro
{
    using System.Collections.Generic;
    using System.Linq;

    public class Stats
    {
        public struct GameStats
        {
            public int GameId;
            public GameResult Result;
            public int WinnerId;
            /// <summary>
            /// Maps player id to that player's survivor count in this game. The scoreboard reads it
            /// with no null check, so every game record needs a dictionary.
            /// </summary>
            public Dictionary<int, int> Surviors;

            public enum GameResult
            {
                Win,
                Draw,
            }
        }

        public struct ShotStats
        {
            public int playerId;
            public Player player;
            public int numberOfHits;
            public int numberOfFriendlyFireHits;
            public int numberOfSelfHits;
            public int numberOfKills;
            public int numberOfFriendlyFireKills;
            public int numberOfSelfKills;
            public double enemyDamage;
            public double friendlyDamage;
            public double selfDamage;
            public double timeOfFlight;
            public int skims;
            public int teleports;
            public double endDistance;
        }

        public struct ScoreRow
        {
            public int PlayerId;
            public int GamesWon;
            public int Kills;
            public int OwnGoals;
            public int Survivers;
            /// <summary>
            /// Enemy hits divided by the number of shots recorded for the player.
            /// </summary>
            public double accuracy;
            public double score;

            public Player player;
        }

        private List<GameStats> gameStats = new List<GameStats>();
        private List<ShotStats> shotStats = new List<ShotStats>();
        private List<ScoreRow> scoreRows = new List<ScoreRow>();

        public Stats()
        {
        }

        public void ResetStats()
        {
            shotStats = new List<ShotStats>();
        }

        public void UpdateForGame(GameStats stat)
        {
            gameStats.Add(stat);
        }

        public void UpdateForShot(ShotStats stat)
        {
            shotStats.Add(stat);
        }

        /// <summary>
        /// Rebuilds the rows on every call and returns a fresh array.
        /// </summary>
        public ScoreRow[] GetScoreBoard()
        {
            CalculateScoreBoard();
            return scoreRows.ToArray();
        }

        private void CalculateScoreBoard()
        {
            scoreRows.Clear();

            // Groups by the pair of Player object and id. Accuracy is hits over shots, so 3 enemy
            // hits across 4 shots gives 0.75.
            var shotVals = from shot in shotStats
                           let playerKey = new { shot.player, shot.playerId }
                           group shot by playerKey into playerShots

                           select new
                               {
                                   playerShots.Key.playerId,
                                   player = playerShots.Key.player,
                                   accuracy = (float)playerShots.Sum(o => o.numberOfHits) / playerShots.Count(),
                                   kills = playerShots.Sum(o => o.numberOfKills),
                                   ownGoals = playerShots.Sum(o => o.numberOfSelfKills) + playerShots.Sum(o => o.numberOfFriendlyFireKills),
                                   survivors = gameStats.Sum(g => g.Surviors.ContainsKey(playerShots.Key.playerId) ? g.Surviors[playerShots.Key.playerId] : 0),
                               };

            // Counts each game under its WinnerId, whatever its Result.
            var gameCounts = from game in gameStats
                             let winner = new { game.WinnerId }
                             group game by winner into winnerGames
                             select new { playerId = winnerGames.Key.WinnerId, wins = winnerGames.Count() };

            // Left join, so players with no wins keep their row and get 0 wins. Example score: 5
            // kills - 1 own goal + 2 survivors + 3 wins + 0.75 accuracy = 9.75.
            var res = from row in shotVals
                      join gameCount in gameCounts on row.playerId equals gameCount.playerId into playerCounts
                      from playerCount in playerCounts.DefaultIfEmpty()
                      select new ScoreRow
                      {
                          PlayerId = row.playerId,
                          player = row.player,
                          accuracy = row.accuracy,
                          Kills = row.kills,
                          OwnGoals = row.ownGoals,
                          Survivers = row.survivors,
                          GamesWon = playerCount == null ? 0 : playerCount.wins,

                          score = row.kills - row.ownGoals + row.survivors + (playerCount == null ? 0 : playerCount.wins) + row.accuracy,
                      };

            // The queries are deferred and run only here, against the current shot and game lists.
            foreach (var scoreRow in res)
            {
                scoreRows.Add(scoreRow);
            }
        }

    }
}
