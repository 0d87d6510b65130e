/*
 * Plain data for one skill: id, name, description and icon name.
 */
using UnityEngine;

public class Skill
{
    public int id;
    public string name;
    public string describe;
    public string icon;
}
