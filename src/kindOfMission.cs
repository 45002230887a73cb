using UnityEngine;
[System.Serializable]
public enum kindOfMission
{
    DistanceSingleRace, // earn X meter in 1 run
    DistanceTotal, // earn x meters in total
    CoinsSingleRace,// earn x coins in 1 run
    CoinsTotal,//earn x coins in total
    ScoreSingleRace,// earn x score in 1 run
    ScoreTotal,// earn x score in total
    SpendCoins,// spended x coins
    PurchaseSU,//purchase x Stars
    PurchaseCustome,// purchase custome
    Ramp,//use ramp x times
    Crash,//Crash x times
    CareCrow,//catcht crow x times
    UseItem,// use x items
    JumpSingleRun,// jump x times in 1 run
    SlideSingleRun,//Slide x times in 1 run
    JumpTotal, //jump x times in total
    SlideTotal,//slide x times in total
    UsePowerUp
}
