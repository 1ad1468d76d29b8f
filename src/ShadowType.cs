/*
 * Shadow kinds by creature, eight values from NormalFish to Unagi.
 */
using UnityEngine;

public enum ShadowType
{
    NormalFish,
    BigFish,
    Bug,
    Flog,
    Turtle,
    Crab,


    Tanishi,
    Unagi
}
