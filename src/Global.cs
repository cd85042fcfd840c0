/*
 * Static fields shared by every script, keeping their values across scene loads; TrainSelect holds
 * the chosen index into ships.
 */
using UnityEngine;

public static class Global 
{
	public static bool right =false;
	public static bool reverse = false;
    public static int TrainSelect = 0;
    public static int Score = 0;
    public static int currentLVL = 0;
    public static float DAMAGEPlayer;

    public struct Ship
    {
        public string name;
        public float spent;
        public float health;
        public float speed;
        public float rotationspeed;
        public float damage;
        public float range;
        public float boom;
        public float accuracy;
        public int canon;
        public float bullettime;
    }

    /// <summary>
    /// Fixed at seven entries, indexes 0 to 6, which loadShip in TrainSelect fills.
    /// </summary>
    public static Ship[] ships = new Ship[7];


}
