using UnityEngine;

/// <summary>
/// NORMAL is 0 and TRY is 5. Inserting a member shifts the int value of every member after it.
/// </summary>
public enum GameMode
{
	NORMAL = 0,         //普通模式
    INFINITE,           //无尽模式
    INFINITE2P,         //双人无尽
    LOCALFLGHT,         //双人对战
    AIFLGHT,            //人机对战
    TRY,                //体验模式
    LEVEL = NORMAL,
    NormalMode = NORMAL,
    STORY = NORMAL,
    RUN = NORMAL,
}
