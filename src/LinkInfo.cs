/*
 * Pairs a link string with a type string.
 */
using System;



public class LinkInfo{
    
public System.String link;
public System.String type;
}
