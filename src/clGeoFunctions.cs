using UnityEngine;

public class clGeoFunctions
{
    /// <summary>
    /// RotAng is in degrees and rotation is about the origin. At 90 degrees, (1,0) becomes about
    /// (0,1).
    /// </summary>
    public static void mRotate( float RotAng, float x, float y, ref float Nx, ref float Ny )
    {
        RotAng *= 0.017453292f; //Graus para Radianos

        float L = Mathf.Sin( RotAng );
        float C = Mathf.Cos( RotAng );

        Nx = ( x * C ) - ( y * L );
        Ny = ( y * C ) + ( x * L );
    }

    public static void mRotate( float RotAng, float x, float y, float ox, float oy, ref float Nx, ref float Ny )
    {
        // Shifts to the pivot (ox,oy), rotates, then shifts back.
        mRotate( RotAng, x - ox, y - oy, ref Nx, ref Ny );
        Nx = Nx + ox;
        Ny = Ny + oy;
    }

    public static bool mPointInRect( Vector2 aPoint, Rect aRect )
    {
        // Strict comparisons, so points on an edge count as outside.
        return ( aPoint.x > aRect.xMin && aPoint.x < aRect.xMax && aPoint.y > aRect.yMin && aPoint.y < aRect.yMax );
    }

    public static bool mPointInRect( float aPx, float aPy, float aX, float aY, float aWidth, float aHeight )
    {
        return ( aPx > aX && aPx < aX + aWidth && aPy > aY && aPy < aY + aHeight );
    }

    public static bool mPointInCircle( float pX, float pY, float cX, float cY, float cR )
    {
        // Squared distances are compared so no square root is needed; points on the circle count
        // as inside.
        float distancesquared = ( ( cX - pX ) * ( cX - pX ) ) + ( ( cY - pY ) * ( cY - pY ) );

        return distancesquared <= cR * cR;
    }

    static int mOrientation( float x1, float y1, float x2, float y2, float Px, float Py )
    {
        // Sign of the cross product of segment 1->2 and 1->P. For the segment (0,0)->(1,0) and P =
        // (0,1) the value is 1, so this returns 1.
        float oVal = (x2 - x1) * ( Py - y1 ) - ( Px - x1 ) * ( y2 - y1 );

        if ( oVal > 0 )
            return 1; //Clockwise

        if ( oVal < 0 )
            return -1; //CCW -- Sentido Anti-Horario

        return 0; //Collinear - Colineares
    }

    public static bool mPointInTriangle( float Px, float Py, float x1, float y1, float x2, float y2, float x3, float y3 )
    {
        //0 = colinear
        //1 = clockwise
        //-1 = counter-clockwise

        //if o1 == 0 && o2 == 0 && o3 == 0 -> same point

        //if o1, o2 and o3 = 0 -> lies in same line

        //if o1 == o2 == o3 = point lies inside triangle

        //if o1 = 0 other o are equal -> point lies in one of sides


        int o1 = mOrientation( x1, y1, x2, y2, Px, Py );
        int o2 = mOrientation( x2, y2, x3, y3, Px, Py );

        //If point is in opposite side of the first segment -> outside the triangle
        if ( o1 * o2 == -1 )
            return false;

        int o3 = mOrientation( x3, y3, x1, y1, Px, Py );

        //Inside or in one of the sides
        if ( o1 == o3 || o3 == 0 )
            return true;

        //P is inside triangle and collinear to some side
        if ( o1 == 0 )
            return ( o2 * o3 >= 0 );

        //P is inside triangle and collinear to some side
        if ( o2 == 0 )
            return ( o1 * o3 >= 0 );

        return false;
    }
}
