/*
 * Holds one static string that is not const, so it can be reassigned at run time.
 */
using UnityEngine;

public class Consts
{
    public static string TAG_CAR = "AICar";
}
