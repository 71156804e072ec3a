/*
 * Pairs a numeric version with a string data payload.
 */
using System;



public class VersionInfo{
    
public long version;
public System.String data;
}
