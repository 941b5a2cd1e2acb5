/*
 * A player owns an ordered list of ships and a current-ship cursor that steps forward and back
 * with wrap-around. The first ship added becomes current, and RemoveDeadShips resets the cursor to
 * the first surviving ship, or to null when none are left. Computer players pass each Think call
 * to their own Brain. Static palettes map ids 0 to 7 to fixed colour pairs. Stepping and the
 * first/last checks look up the current ship's index, which throws if that ship is not in the
 * list.
 */
namespace CylaTro
{
    using System.Collections.Generic;

    public class Player
    {
        private List<ShipModel> ships = new List<ShipModel>();

        private string displayName;

        private ShipModel currentShip;

        /// <summary>
        /// -1 until assigned; the colour lookups give a random colour for it.
        /// </summary>
        private int id = -1;

        private bool isHuman = true;

        private GameSettings.CpuSkillLevels aiLevel;

        /// <summary>
        /// Each player has its own Brain, used only when IsHuman is false.
        /// </summary>
        private Brain brain = new Brain();

        /// <summary>
        /// Indexed by player id; the entry at the same index in the secondary palette is its
        /// partner.
        /// </summary>
        private static Colour[] playerMainColours = { 
                                                   new Colour(15, 15, 255, 255), 
                                                   new Colour(255, 15, 15, 255), 
                                                   new Colour(15, 255, 15, 255), 
                                                   new Colour(255, 255, 15, 255), 
                                                   new Colour(255, 15, 255, 255), 
                                                   new Colour(255, 155, 15, 255), 
                                                   new Colour(15, 225, 200, 255), 
                                                   new Colour(200, 150, 120, 255), 
                                               };


        private static Colour[] playerSecondaryColours = { 
                                                   new Colour(120, 120, 255, 255), 
                                                   new Colour(255, 95, 95, 255), 
                                                   new Colour(120, 255, 120, 255), 
                                                   new Colour(215, 215, 95, 255), 
                                                   new Colour(210, 15, 180, 255), 
                                                   new Colour(200, 110, 15, 255), 
                                                   new Colour(15, 160, 140, 255), 
                                                   new Colour(150, 110, 90, 255), 
                                               };

        private Colour mainColour;

        private Colour secondaryColour;

        public List<ShipModel> Ships
        {
            get { return ships; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public ShipModel CurrentShip
        {
            get { return currentShip; }
            set { currentShip = value; }
        }

        public bool IsHuman
        {
            get { return isHuman; }
            set { isHuman = value; }
        }

        public GameSettings.CpuSkillLevels AiLevel
        {
            get { return aiLevel; }
            set { aiLevel = value; }
        }

        /// <summary>
        /// With no current ship this returns the first ship, and the List indexer throws on an
        /// empty list. Wrap-around: with 3 ships and current index 2, the next index is 3, which is
        /// at least Count, so it becomes 0.
        /// </summary>
        private ShipModel GetNextShip()
        {
            if (currentShip == null)
            {
                return ships[0];
            }
            else
            {
                var ind = GetIndexForShip(currentShip) + 1;
                if (ind >= ships.Count)
                    ind = 0;
                return ships[ind];
            }
        }

        /// <summary>
        /// Index 0 steps to -1 and wraps to Count - 1, the last ship.
        /// </summary>
        private ShipModel GetPrevShip()
        {
            if (currentShip == null)
            {
                return ships[0];
            }
            else
            {
                var ind = GetIndexForShip(currentShip) - 1;
                if (ind < 0)
                    ind = ships.Count - 1;
                return ships[ind];
            }
        }

        /// <summary>
        /// A null current ship leaves the search unmatched, and building its error message then
        /// throws a NullReferenceException.
        /// </summary>
        public bool IsLastShip
        {
            get
            {
                return GetIndexForShip(currentShip) >= ships.Count - 1;
            }
        }

        public void Think(StarSystemModel starSystemModel, GameModel game)
        {
            if (!IsHuman)
            {
                brain.Think(this, starSystemModel, game);
            }
        }

        public bool IsFirstShip
        {
            get
            {
                return GetIndexForShip(currentShip) == 0;
            }
        }

        /// <summary>
        /// Linear search using ==. A ship not in the list throws an ArgumentException.
        /// </summary>
        private int GetIndexForShip(ShipModel shipToFind)
        {
            var ind = 0;
            foreach (var ship in ships)
            {
                if (ship == shipToFind)
                {
                    return ind;
                }
                ind ++;
            }
            throw new System.ArgumentException("ship not found in list. ship:" + shipToFind.ToString());
        }

        /// <summary>
        /// Only the first ship added sets the cursor; later ships are just appended.
        /// </summary>
        public void AddShip(ShipModel ship)
        {
            if (ships.Count == 0)
                currentShip = ship;
            ships.Add(ship);
        }

        public void MoveToNextShip()
        {
            currentShip = GetNextShip();
        }

        public void MoveToPrevShip()
        {
            currentShip = GetPrevShip();
        }

        public Colour MainColour
        {
            get { return mainColour; }
            set { mainColour = value; }
        }

        public Colour SecondaryColour
        {
            get { return secondaryColour; }
            set { secondaryColour = value; }
        }

        /// <summary>
        /// Ids below 0 or of 8 or more fall through to a random colour that differs on each call,
        /// so callers should store the result.
        /// </summary>
        public static Colour GetMainColourForPlayer(int id)
        {
            if (id >= 0 && id < playerMainColours.Length)
            {
                return playerMainColours[id];
            }
            return RandomColour();
        }
        /// <summary>
        /// Same bounds as the main palette. An out-of-range id gets its own random colour, not
        /// matched to the main one.
        /// </summary>
        public static Colour GetSecondaryColourForPlayer(int id)
        {
            if (id >= 0 && id < playerSecondaryColours.Length)
            {
                return playerSecondaryColours[id];
            }
            return RandomColour();
        }

        private static Colour RandomColour()
        {
            // Always fully opaque; each colour channel comes from LinearRangeOfInt(0, 255).
            return new Colour(Randomizer.LinearRangeOfInt(0, 255), Randomizer.LinearRangeOfInt(0, 255), Randomizer.LinearRangeOfInt(0, 255), 255);
        }

        /// <summary>
        /// Counts every listed ship, so dead ships keep the player alive until RemoveDeadShips
        /// runs.
        /// </summary>
        public bool IsAive()
        {
            return ships.Count > 0;
        }

        /// <summary>
        /// Dead ships are collected first and removed afterwards, because removing items from a
        /// List inside its own foreach throws InvalidOperationException. The cursor moves to the
        /// first ship even if the current one survived.
        /// </summary>
        public void RemoveDeadShips()
        {
            var removeShips = new List<ShipModel>();
            foreach (var ship in Ships)
            {
                if (ship.CurrentState == CelestialObject.State.Dead)
                {
                    removeShips.Add(ship);
                }
            }
            foreach (var remShip in removeShips)
            {
                Ships.Remove(remShip);
            }
            if (ships.Count > 0)
            {
                currentShip = ships[0];
            }
            else
            {
                currentShip = null;
            }
        }
    }
}
