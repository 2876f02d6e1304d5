/*
 * Pairs a dog id with the start time of its drop.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class DogDropInfo
{
    public float starttime;
    public int dogid;
}
