/*
 * Data shapes that the manager serializes into the GA4 collect request body: client id, user id
 * and an event array.
 */
using System.Collections.Generic;

namespace RallaFen
{
    public class GA4Event
    {
        public string Name { get; set; }
        public Dictionary<string, string> Params { get; set; }
    }

    public class GA4Events
    {
        public string Client_Id { get; set; }
        public string User_Id { get; set; }
        public GA4Event[] Events { get; set; }
    }
}
