using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public interface MadEventHandler
{
    void OnAdClosed(string page);
    void OnAdRewarded(string page);
}
