/*
 * Plain response envelope that holds a numeric code, a message string and untyped data.
 */
using System;



public class ApiResponse{
    
public int code;
public System.String msg;
public object data;
}
