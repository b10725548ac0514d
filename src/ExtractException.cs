using System;

namespace TelnoLor {

   public class ExtractException : Exception {
      /// <summary>
      /// Exposes the protected HResult so callers outside the exception hierarchy can read the
      /// error code.
      /// </summary>
      public int GetHresult() { return base.HResult; }
   }// End_Class ExtractException
}// End_Namespace TelnoLor
