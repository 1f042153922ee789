using UnityEngine;

//keeps the chosen character between scenes
public static class DoNotDestroy
{
    public static GameObject Player;
}
