/*
 * Holds a player's score and index; the index is set at construction, and the score can be changed
 * freely.
 */
using System;

using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

using FlatRedBall;
using FlatRedBall.Math.Geometry;

namespace ArcadEngine.Core {
    public class Player {

        public int Score { get; set; }

        public int Index { get; set; }

        public Player(int index)
        {
            Index = index;
        }
    }
}
