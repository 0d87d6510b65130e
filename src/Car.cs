/// <summary>
/// Plain data for one car: id, speed, capacity and their Up values, equipNum, specialId, combo,
/// rank, name, information text, tcystar and gold.
/// </summary>
public class Car
{
    public int m_id;
    public int m_sSpeed;
    public int m_hSpeed;
    public int m_sSpeedUp;
    public int m_hSpeedUp;
    public int m_capacity;
    public int m_capacityUp;
    public int m_equipNum;
    public int m_specialId;
    public float m_combo;
    public string m_rank;
    public string m_name;
    public string m_infomation;
    public int m_tcystar;
    public int m_gold;
}
