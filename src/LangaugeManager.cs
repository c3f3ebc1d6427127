/*
 * Holds a two-value language enum and static day, month and year counters.
 */
using UnityEngine;


public enum LanguageType
{
    Chinese = 1,
    English = 2
};

public static class SavaDataManger
{
    public static int Day=0;
    public static int Month=0;
    public static int Year=0;
}
