/*
 * Holds the version number as a constant string.
 */
using UnityEngine;

public class AMMSettings 
{
    public const string VERSION_NUMBER = "1.4";
}
