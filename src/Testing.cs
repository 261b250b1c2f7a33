/*
 * A plain class whose instances always report the id 3.
 */
using UnityEngine;

public class Testing
{
    private int id;
    public Testing()
    {
        id = 3;
    }

    public int getId()
    {
        return this.id;
    }

}
