using System;
using CaptureCard_Net;

Console.WriteLine("version: " + CardDev.IMV_FG_GetVersion());
