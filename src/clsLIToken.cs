namespace licm
{
   /// <summary>
   /// Process-wide OAuth state. Every caller shares the same token strings and the single
   /// OAuthLinkedIn instance. The values live only in these static fields.
   /// </summary>
   public static class clsLIToken
   {
      /// <summary>
      /// LI OAuth class
      /// </summary>
      /// <returns><see cref="licm::OAuthLinkedIn">OAuthLinkedIn</see></returns>
      public static OAuthLinkedIn oauth  
      { 
         get { return _oauth; }
      }

      /// <summary>
      /// Private data members of the class
      /// </summary>
      static string _requestToken;
      static string _accessToken;

      /// <summary>
      /// Gets or sets the LI connection request key
      /// </summary>
      /// <value>String with the LI request key returned from the API</value>
      /// <returns>String with the LI request key returned from the API</returns>
      /// <remarks></remarks>
      public static string requestToken 
      { 
         get { return _requestToken; }
         set { _requestToken = value; }
      }

      /// <summary>
      /// Gets or sets the LI connetion tiken
      /// </summary>
      /// <value>A string with the LI autorization token code</value>
      /// <returns>A string with the LI autorization token code</returns>
      /// <remarks></remarks>
      public static string accessToken
      { 
         get { return _accessToken; }
         set {  _accessToken = value;}
      }

      /// <summary>
      /// Created once when the class is first used. The oauth getter always returns this same
      /// instance.
      /// </summary>
      private static OAuthLinkedIn _oauth = new OAuthLinkedIn();
   }
}
