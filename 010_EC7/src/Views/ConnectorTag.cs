/*
 * Plain data holder pairing an integer Id with a boolean StateCheck flag; it has no behaviour
 * beyond its settable properties and parameterless constructor.
 */
namespace EC7.Views
{
    public class ConnectorTag
    {
        /////////////////
        // CONSTRUCTOR //
        /////////////////

        public ConnectorTag()
        {
        }


        //////////////////////////////////////////
        // PUBLIC PROPERTIES - GETTERS & SETTERS//
        //////////////////////////////////////////

        public int Id { get; set; }
        public bool StateCheck { get; set; }



    }
}
