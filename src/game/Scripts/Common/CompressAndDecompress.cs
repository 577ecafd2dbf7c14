using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CompressAndDecompress
{
    public static void CompressFileLZMA(string inFile, string outFile) { throw new System.NotImplementedException(); }
    public static void DecompressFileLZMA(string inFile, string outFile) { throw new System.NotImplementedException(); }
}
