/*
 * Plain camera settings; a new camera starts at zoom 10 with every offset and rotation 0.
 */
using System;

public class ViewCamera
{
    public Int32 zoom;
    public float offsetX;
    public float offsetY;
    public float offsetZ;
    public float rotationX;
    public float rotationY;

    public ViewCamera()
    {
        zoom = 10;
        offsetX = 0f;
        rotationX = 0f;
        rotationY = 0f;
        offsetY = 0f;
        offsetZ = 0f;
    }

    public enum CameraType
    {
        kOrtho = 1,
        kPerspective = 2,
        kDraftMode = 8,
        kFineMode = 16,
        /// <summary>
        /// The combined values are sums of flags: 10 is kPerspective 2 plus kDraftMode 8, and 18 is
        /// 2 plus kFineMode 16.
        /// </summary>
        kPerspectiveDraft = 10,
        kPerspectiveFine = 18,
    }
}
