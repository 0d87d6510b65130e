/*
 * Holds car upgrade data: atts maps a car id to one CarAttriUpdate per attribute type, and each
 * entry has a maximum level plus gold and tcys price lists.
 */
using System.Collections.Generic;


/// <summary>
/// 汽车升级
/// </summary>
public class CarUpdate
{
    public class CarAttriUpdate
    {
        public int carId;
        public int attId;
        public int maxLev;
        public List<int> goldPrice = new List<int>();
        public List<int> tcysPrice = new List<int>();
    }

    public Dictionary<int, Dictionary<AttType, CarAttriUpdate>> atts = new Dictionary<int, Dictionary<AttType, CarAttriUpdate>>();

    public enum AttType
    {
        None,

        MaxSpeed,

        Accelerate,

        Capacity
    }
    
}
