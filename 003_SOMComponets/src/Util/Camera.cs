using System;

using CsGL.OpenGL;
using System.Windows.Forms;

namespace SOMComponets.Util
{
    public class Camera
    {
        #region Variables

        public CVector m_vPosition;                     // The camera's position
        public CVector m_vView;                         // The camera's view
        public CVector m_vUpVector;                     // The camera's up vector
        public CVector m_vStrafe;                       // The camera's strafe vector

        private CVector vZero = new CVector(0.0f, 0.0f, 20.0f);
        private CVector vView = new CVector(0.0f, 0.0f, 0.0f);
        private CVector vUp = new CVector(0.0f, 1.0f, 0.0f);
        #endregion

        public Camera() {
            this.initialsValues();
        }

        public void initialsValues() {
            // Assigns the shared field instances, so any later in-place edit of the position or
            // view also changes these defaults.
            this.m_vPosition = this.vZero;
            this.m_vView = this.vView;
            this.m_vUpVector = this.vUp;
        }

        public void initValuesCam() {           
            
            // These locals shadow the fields and are never used, so this method only reapplies the
            // current camera with Look.
            CVector vZero = new CVector(0.0f, 0.0f, 10.0f);
            CVector vView = new CVector(0.0f, 0.0f, 0.0f);
            CVector vUp = new CVector(0.0f, 1.0f, 0.0f);

            this.Look();
        }

        private void PositionCamera( float positionX, float positionY, float positionZ,
			        float viewX,     float viewY,     float viewZ,
			        float upVectorX, float upVectorY, float upVectorZ)
        {
            CVector vPosition   = new CVector(positionX, positionY, positionZ);
            CVector vView       = new CVector(viewX, viewY, viewZ);
            CVector vUpVector   = new CVector(upVectorX, upVectorY, upVectorZ);

            this.m_vPosition    = vPosition;                        
            this.m_vView        = vView;          
            this.m_vUpVector    = vUpVector;      
        }

        public void RotateView(float angle, float x, float y, float z)
        {
            CVector newView = new CVector();

            // get the view vector with the new position
            CVector vView = this.m_vView - this.m_vPosition;

            // use the sin, cos and complement of cos stuff
            float cosTheta      = (float)System.Math.Cos(angle);
            float sinTheta      = (float)System.Math.Sin(angle);

            // find the new new x position for the new rotated point
            newView.x =  (cosTheta + (1 - cosTheta) * x * x)      * vView.x;
            newView.x += ((1 - cosTheta) * x * y - z * sinTheta)  * vView.y;
            newView.x += ((1 - cosTheta) * x * z + y * sinTheta)  * vView.z;

            // find the new new y position for the new rotated point
            newView.y =  ((1 - cosTheta) * x * y + z * sinTheta)  * vView.x;
            newView.y += (cosTheta + (1 - cosTheta) * y * y)      * vView.y;
            newView.y += ((1 - cosTheta) * y * z - x * sinTheta)  * vView.z;

            // find the new new z position for the new rotated point
            newView.z =  ((1 - cosTheta) * x * z - y * sinTheta)   *vView.x;
            newView.z += ((1 - cosTheta) * y * z + x * sinTheta)   *vView.y;
            newView.z += (cosTheta + (1 - cosTheta) * z * z)       *vView.z;

            // Adding the position back converts the rotated offset into a world-space look-at
            // point.
            this.m_vView = this.m_vPosition + newView;
        }

        public void RotatePosition(float angle, float x, float y, float z)
        {
            CVector newPosition = new CVector();
            // get the position of camera with the new view.

            CVector vPosition = this.m_vPosition - this.m_vView;
            
            // use the sin, cos and complement of cos stuff
            float cosTheta      = (float)System.Math.Cos(angle);
            float sinTheta      = (float)System.Math.Sin(angle);

            // find the new new x position for the new rotated point
            newPosition.x =  (cosTheta + (1 - cosTheta) * x * x)      * vPosition.x;
            newPosition.x += ((1 - cosTheta) * x * y - z * sinTheta)  * vPosition.y;
            newPosition.x += ((1 - cosTheta) * x * z + y * sinTheta)  * vPosition.z;

            // find the new new y position for the new rotated point
            newPosition.y =  ((1 - cosTheta) * x * y + z * sinTheta)  * vPosition.x;
            newPosition.y += (cosTheta + (1 - cosTheta) * y * y)      * vPosition.y;
            newPosition.y += ((1 - cosTheta) * y * z - x * sinTheta)  * vPosition.z;

            // find the new new z position for the new rotated point
            newPosition.z =  ((1 - cosTheta) * x * z - y * sinTheta)  * vPosition.x;
            newPosition.z += ((1 - cosTheta) * y * z + x * sinTheta)  * vPosition.y;
            newPosition.z += (cosTheta + (1 - cosTheta) * z * z)      * vPosition.z;

            this.m_vPosition = this.m_vView + newPosition;
        }

        public void StrafeCamera (float speed) { 

            // Only x and z move, so strafing stays on the horizontal plane; m_vStrafe is never set
            // in this class and must be assigned before this call.
            this.m_vPosition.x += m_vStrafe.x * speed;
	        this.m_vPosition.z += m_vStrafe.z * speed;
	
	        this.m_vView.x += m_vStrafe.x * speed;
            this.m_vView.z += m_vStrafe.z * speed;
        }

        public void MoveCamera(float speed) {

            CVector vVector = (this.m_vView - this.m_vPosition);
	        
            // Normalised so speed is a distance per call, not one scaled by how far the view point
            // is.
            vVector = CVector.Normalize(vVector);

	        // The view point is not moved, so repeated calls bring the camera toward it and the
	        // direction keeps changing.
	        this.m_vPosition.x += vVector.x * speed;		
	        this.m_vPosition.z += vVector.z * speed;	
        }

        public void Look()
        {
            // Multiplies the current OpenGL matrix, so the caller must load the modelview identity
            // first or the transforms accumulate.
            GLU.gluLookAt(m_vPosition.x, m_vPosition.y, m_vPosition.z,
                          m_vView.x, m_vView.y, m_vView.z,
                          m_vUpVector.x, m_vUpVector.y, m_vUpVector.z);
        }
        
    }
}
