/*
 * Serializable data holder with an int id and a string name, each a plain property over a private
 * field.
 */
using System;

[Serializable]
public class test
{
    int _id;
    string _name;

    public int id
    {
        get
        {
            return _id;
        }
        set
        {
            _id=value;
        }
    }

    public string name
    {
        get
        {
            return _name;
        }
        set
        {
            _name = value;
        }
    }
}
