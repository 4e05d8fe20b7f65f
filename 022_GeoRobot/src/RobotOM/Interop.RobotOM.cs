namespace RobotOM
{
    /// <summary>
    ///  Program folders identified together with a file extension.
    /// </summary>
    public enum IRobotDirectoryExtension
    {
        /// <summary>
        ///  Template with file extension.
        /// </summary>
        I_DE_TEMPLATE = 51, 
        /// <summary>
        ///  User configuration with file extension.
        /// </summary>
        I_DE_USER_CONF = 52, 
        /// <summary>
        ///  Configuration with file extension.
        /// </summary>
        I_DE_CONF = 53, 
        /// <summary>
        ///  User template with file extension.
        /// </summary>
        I_DE_USER_TEMPLATE = 54, 
    }

    /// <summary>
    ///  Program folders.
    /// </summary>
    public enum IRobotDirectory
    {
        /// <summary>
        ///  EXE file of the Robot Structural Analysis Professional module.
        /// </summary>
        I_D_EXE = 1, 
        /// <summary>
        ///  Robot Structural Analysis Professional module resources.
        /// </summary>
        I_D_RES = 2, 
        /// <summary>
        ///  Configuration folder.
        /// </summary>
        I_D_CONF = 3, 
        /// <summary>
        ///  User configuration folder.
        /// </summary>
        I_D_USER_CONF = 4, 
        /// <summary>
        ///  Template folder.
        /// </summary>
        I_D_TEMPLATE = 5, 
        /// <summary>
        ///  Help folder.
        /// </summary>
        I_D_HELP = 6, 
        /// <summary>
        ///  Main user output folder.
        /// </summary>
        I_D_USER_OUTPUT = 7, 
        /// <summary>
        ///  Primary program folder.
        /// </summary>
        I_D_MAIN = 8, 
        /// <summary>
        ///  Selected user data folder.
        /// </summary>
        I_D_USER_MAIN = 9, 
        /// <summary>
        ///  Project folder.
        /// </summary>
        I_D_USER_PROJECTS = 10, 
        /// <summary>
        ///  User template folder.
        /// </summary>
        I_D_USER_TEMPLATE = 11, 
    }

    /// <summary>
    ///  Language.
    /// </summary>
    public enum IRobotLanguage
    {
        /// <summary>
        ///  Work language.
        /// </summary>
        I_L_WORK = 1, 
        /// <summary>
        ///  Working documentation language.
        /// </summary>
        I_L_PRINTOUT = 2, 
        /// <summary>
        ///  Regional settings.
        /// </summary>
        I_L_REGIONAL = 3, 
    }

    /// <summary>
    ///  Types of system of common units in the program.
    /// </summary>
    public enum IRobotUnitType
    {
        /// <summary>
        ///  Structure gabarit data.
        /// </summary>
        I_UT_STRUCTURE_DIMENSION = 1, 
        /// <summary>
        ///  Cross-section gabarit data.
        /// </summary>
        I_UT_SECTION_DIMENSION = 2, 
        /// <summary>
        ///  Cross-section property data
        /// </summary>
        I_UT_SECTION_PROPERTIES = 3, 
        /// <summary>
        ///  Steel connection data
        /// </summary>
        I_UT_STEEL_CONECTIONS = 4, 
        /// <summary>
        ///   Diameter and concrete dimensions data.
        /// </summary>
        I_UT_DIAMETER_RC_BASE = 5, 
        /// <summary>
        ///  Reinforcement area data.
        /// </summary>
        I_UT_REINFORCEMENT_AREAS = 6, 
        /// <summary>
        ///  Force data
        /// </summary>
        I_UT_FORCE = 7, 
        /// <summary>
        ///  Moment data
        /// </summary>
        I_UT_MOMENT = 8, 
        /// <summary>
        ///  Stress data
        /// </summary>
        I_UT_STRESS = 9, 
        /// <summary>
        ///  Displacement data
        /// </summary>
        I_UT_DISPLACEMENT = 10, 
        /// <summary>
        ///  Angle and rotating data
        /// </summary>
        I_UT_ANGLE_ROTATION_DATA = 11, 
        /// <summary>
        ///  Resultant angle and rotating data
        /// </summary>
        I_UT_ANGLE_ROTATION_RESULT = 12, 
        /// <summary>
        ///  Temperature data.
        /// </summary>
        I_UT_TEMPERATURE = 13, 
        /// <summary>
        ///  Weigth data.
        /// </summary>
        I_UT_WEIGHT = 14, 
        /// <summary>
        ///  Mass data.
        /// </summary>
        I_UT_MASS = 15, 
        /// <summary>
        ///  Dimensionless quality.
        /// </summary>
        I_UT_DIMENSIONLESS_QUALITY = 16, 
        /// <summary>
        ///  Ruler value.
        /// </summary>
        I_UT_RULER = 17, 
    }

    /// <summary>
    ///  Window state.
    /// </summary>
    public enum IRobotWindowState
    {
        /// <summary>
        ///  Normal.
        /// </summary>
        I_WS_NORMAL = 0, 
        /// <summary>
        ///  Maximize
        /// </summary>
        I_WS_MAXIMIZE = 1, 
        /// <summary>
        ///  Minimize
        /// </summary>
        I_WS_MINIMIZE = 2, 
    }

    /// <summary>
    /// The value 3 has no member here, so a value read back from the program may not match any
    /// name. Casting it still succeeds, but Enum.IsDefined returns false for it.
    /// </summary>
    public enum IRobotObjectStructuralType
    {
        /// <summary>
        ///  Undefined type
        /// </summary>
        I_OST_UNDEFINED = 0,
        /// <summary>
        ///  Beam in 3D space
        /// </summary>
        I_OST_BEAM = 1,
        /// <summary>
        ///  Column in 3D space
        /// </summary>
        I_OST_COLUMN = 2,
        /// <summary>
        ///  Slab plane object in 3D space
        /// </summary>
        I_OST_SLAB = 4,
        /// <summary>
        ///  Wall plane object in 3D space
        /// </summary>
        I_OST_WALL = 5,
    }

    /// <summary>
    /// The values must stay as declared because the analysis program reads the raw integer. Only
    /// I_TO_MOVE moves the source; the two copy options differ only in the dragging mechanism.
    /// </summary>
    public enum IRobotTranslateOptions
    {
        /// <summary>
        ///  Copy only without dragging mechanism.
        /// </summary>
        I_TO_COPY = 0,
        /// <summary>
        ///  Copy with dragging mechanism.
        /// </summary>
        I_TO_COPY_WITH_DRAG = 1,
        /// <summary>
        ///  Move together with dragging mechanism.
        /// </summary>
        I_TO_MOVE = 2,
    }

    /// <summary>
    ///  Type of Object-Element.
    /// </summary>
    public enum IRobotObjectType
    {
        /// <summary>
        ///  Nodes in scheme.
        /// </summary>
        I_OT_NODE = 0, 
        /// <summary>
        ///  Frame element in scheme (bar).
        /// </summary>
        I_OT_BAR = 1, 
        /// <summary>
        ///  Panel in scheme.
        /// </summary>
        I_OT_PANEL = 4, 
        /// <summary>
        ///  Part of PRM Finite Element Type Mesh in scheme.
        /// </summary>
        I_OT_FINITE_ELEMENT = 5, 
        /// <summary>
        ///  Part Including Scheme Geometry.
        /// </summary>
        I_OT_GEOMETRY = 6, 
        /// <summary>
        ///  Bar group or family.
        /// </summary>
        I_OT_FAMILY = 3, 
        /// <summary>
        ///  Load case or combination provided in the solver instruction. Used in calculating, allowing for a certain load case.
        /// </summary>
        I_OT_CASE = 2, 
        /// <summary>
        ///  Any object from object model.
        /// </summary>
        I_OT_OBJECT = -2, 
        /// <summary>
        ///  Undefined type.
        /// </summary>
        I_OT_UNDEFINED = -1, 
        /// <summary>
        ///  Main-volume
        /// </summary>
        I_OT_VOLUME = 7, 
    }

    /// <summary>
    /// Several members share a number: I_LT_SUPPORT equals I_LT_NODE_SUPPORT (0) and I_LT_MATERIAL
    /// equals I_LT_BAR_MATERIAL (8). A switch over this enum cannot list both names of a pair as
    /// separate cases, and Enum.ToString returns only one name for such a value. The numbers must
    /// match the ones the analysis program uses, so none may be renumbered.
    /// </summary>
    public enum IRobotLabelType
    {
        /// <summary>
        ///  Support label in node object.
        /// </summary>
        I_LT_NODE_SUPPORT = 0, 
        /// <summary>
        ///  Force release label in node object.
        /// </summary>
        I_LT_NODE_RELEASE = 1, 
        /// <summary>
        ///  Compatibility label in node object.
        /// </summary>
        I_LT_NODE_COMPATIBILITY = 2, 
        /// <summary>
        ///  Section label in bar object.
        /// </summary>
        I_LT_BAR_SECTION = 3, 
        /// <summary>
        ///  Force release label in bar object.
        /// </summary>
        I_LT_BAR_RELEASE = 4, 
        /// <summary>
        ///  Offset label in bar object.
        /// </summary>
        I_LT_BAR_OFFSET = 5, 
        /// <summary>
        ///  Cable label in bar object - since version 2012.
        /// </summary>
        I_LT_BAR_CABLE = 6, 
        /// <summary>
        ///  Bracket label in bar object.
        /// </summary>
        I_LT_BAREND_BRACKET = 7, 
        /// <summary>
        ///  Material label in bar object.
        /// </summary>
        I_LT_BAR_MATERIAL = 8, 
        /// <summary>
        ///  Support label in panel edge.
        /// </summary>
        I_LT_EDGE_SUPPORT = 10, 
        /// <summary>
        ///  Thickness label in panel object.
        /// </summary>
        I_LT_PANEL_THICKNESS = 11, 
        /// <summary>
        ///  Reinforcement label in panel object.
        /// </summary>
        I_LT_PANEL_REINFORCEMENT = 12, 
        /// <summary>
        ///  Unknown label
        /// </summary>
        I_LT_UNKNOWN = -1, 
        /// <summary>
        ///  Support label in node object.
        /// </summary>
        I_LT_SUPPORT = 0, 
        /// <summary>
        ///  Material label in bar object
        /// </summary>
        I_LT_MATERIAL = 8, 
        /// <summary>
        ///  Linear release in bar label
        /// </summary>
        I_LT_LINEAR_RELEASE = 13, 
        /// <summary>
        ///  Bar elastic on ground - new in 2012.
        /// </summary>
        I_LT_BAR_ELASTIC_GROUND = 14, 
        /// <summary>
        ///  Node Rigid link - new in 2012.
        /// </summary>
        I_LT_NODE_RIGID_LINK = 15, 
        /// <summary>
        ///  Member type - new in 2013.
        /// </summary>
        I_LT_MEMBER_TYPE = 16, 
        /// <summary>
        ///  Used vehicle label
        /// </summary>
        I_LT_VEHICLE = 17, 
        /// <summary>
        ///  Solid properties
        /// </summary>
        I_LT_SOLID_PROPERTIES = 18, 
        /// <summary>
        ///  Bar geometric imperfections
        /// </summary>
        I_LT_BAR_GEO_IMPERFECTIONS = 19, 
        /// <summary>
        ///  Bar nonlinear hinge
        /// </summary>
        I_LT_BAR_NONLINEAR_HINGE = 20, 
        /// <summary>
        /// I_LT_CLADDING sits between 20 and 22. The next member jumps to 25, so values in this
        /// enum are not contiguous.
        /// </summary>
        I_LT_CLADDING = 21, 
        /// <summary>
        ///  Panel calculation model
        /// </summary>
        I_LT_PANEL_CALC_MODEL = 22, 
        /// <summary>
        ///  Member reinforcement parameters - RC bars label
        /// </summary>
        I_LT_MEMBER_REINFORCEMENT_PARAMS = 25, 
        /// <summary>
        /// I_LT_COUNT is one more than the highest label value (25), so it can size an array
        /// indexed by label type. No member has the value 9, 23 or 24, so those slots in such an
        /// array stay unused. It is a bound, not a label, and should not be passed as a label type.
        /// </summary>
        I_LT_COUNT = 26, 
    }

    /// <summary>
    /// I_PT_DEEP_BEAM and I_PT_CONCRETE_DEEP_BEAM both have the value 18, so a project reported as
    /// 18 cannot be told apart by name. Comparisons should use the number.
    /// </summary>
    public enum IRobotProjectType
    {
        /// <summary>
        ///  2D Flat frame type.
        /// </summary>
        I_PT_FRAME_2D = 1, 
        /// <summary>
        ///  2D Flat truss type.
        /// </summary>
        I_PT_TRUSS_2D = 2, 
        /// <summary>
        ///  3D grillage type.
        /// </summary>
        I_PT_GRILLAGE = 3, 
        /// <summary>
        ///  3D frame type.
        /// </summary>
        I_PT_FRAME_3D = 4, 
        /// <summary>
        ///  3D truss type.
        /// </summary>
        I_PT_TRUSS_3D = 5, 
        /// <summary>
        ///  Construction consisting only of slab type panels.
        /// </summary>
        I_PT_PLATE = 6, 
        /// <summary>
        ///  Construction consisting of wall and slab type panels.
        /// </summary>
        I_PT_SHELL = 7, 
        /// <summary>
        ///  Axisymmetric type.
        /// </summary>
        I_PT_AXISYMMETRIC = 8, 
        /// <summary>
        ///  Volume (solids) type.
        /// </summary>
        I_PT_VOLUMETRIC = 9, 
        /// <summary>
        ///  Concrete beam type.
        /// </summary>
        I_PT_CONCRETE_BEAM = 10, 
        /// <summary>
        ///  Concrete column.
        /// </summary>
        I_PT_CONCRETE_COLUMN = 11, 
        /// <summary>
        ///  Foundation
        /// </summary>
        I_PT_FOUNDATION = 12, 
        /// <summary>
        ///  Parametric.
        /// </summary>
        I_PT_PARAMETRIZED = 13, 
        /// <summary>
        ///  Steel connection.
        /// </summary>
        I_PT_STEEL_CONNECTION = 14, 
        /// <summary>
        ///  Cross section.
        /// </summary>
        I_PT_SECTION = 15, 
        /// <summary>
        ///  Plane stress.
        /// </summary>
        I_PT_PLANE_STRESS = 16, 
        /// <summary>
        ///  Plane deformation.
        /// </summary>
        I_PT_PLANE_DEFORMATION = 17, 
        /// <summary>
        ///  Deep beam.
        /// </summary>
        I_PT_DEEP_BEAM = 18, 
        /// <summary>
        ///  Concrete deep beam.
        /// </summary>
        I_PT_CONCRETE_DEEP_BEAM = 18, 
        /// <summary>
        ///  Building
        /// </summary>
        I_PT_BUILDING = 19, 
    }

    /// <summary>
    ///  This interface facilitates the work with object selection operations.<br/>
    ///  Selection works on the basis of object identifiers. Object identification is operating on lists. For this purpose, the important thing is the type of processed objects.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("B9E29FE3-AB0D-11D2-9845-0080C86BE4DF")]
    public interface IRobotSelection
    {
        /// <summary>
        ///  This method clears the object identifier list  in the selection.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743811)]
        void Clear();
        /// <summary>
        ///  Number of objects selected.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743815)]
        int Count
        {
            // Count pairs with Get. Reading Count once and then calling Get in a loop assumes the
            // selection does not change in between, so avoid calling Clear or AddOne inside that
            // loop.
            get;
        }
        /// <summary>
        ///  This method adds given object identifier to given selection.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743816)]
        void AddOne([global::System.Runtime.InteropServices.In()] int _obj_num);
        /// <summary>
        ///  This method returns the identifier of the object selected by the method parameter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743819)]
        int Get([global::System.Runtime.InteropServices.In()] int _idx);
    }

    /// <summary>
    /// Type equivalence for this embedded interop interface is matched by its Guid, so the Guid
    /// must stay as declared. Refresh reloads scheme data and redraws every view, so it is best
    /// called once after a batch of changes rather than after each change.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("95582DE3-004C-11D2-9795-0080C86BE4DF")]
    public interface IRobotViewMngr
    {
        /// <summary>
        ///  This method causes reloading scheme data and reinitializes view settings. All active view windows in the Robot main window will be refreshed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743810)]
        void Refresh();
    }

    /// <summary>
    /// Calls on this ComImport interface go through vtable slots in declaration order. Reordering,
    /// removing or inserting members shifts the slots and makes each call reach a different method.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("BC4268D1-B46D-11D2-984A-0080C86BE4DF")]
    public interface IRobotNodeServer : IRobotDataObjectServer
    {
        /// <summary>
        ///  This method retrieves the node with a given node number from the server.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743809)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        IRobotDataObject Get([global::System.Runtime.InteropServices.In()] int obj_num);
        /// <summary>
        ///  This method provides a collection interface to all nodes in the current Robot scheme.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743811)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        IRobotCollection GetAll();
        /// <summary>
        ///  This method deletes the node with a given node number from the current Robot scheme.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743812)]
        void Delete([global::System.Runtime.InteropServices.In()] int obj_num);
        /// <summary>
        ///  This method creates a node with given number and given coordinates in the current view.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610809344)]
        void Create([global::System.Runtime.InteropServices.In()] int num, [global::System.Runtime.InteropServices.In()] double _x, [global::System.Runtime.InteropServices.In()] double _y, [global::System.Runtime.InteropServices.In()] double _z);
        /// <summary>
        ///  This property returns the first free node number greater than or equal to 1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610809345)]
        int FreeNumber
        {
            // A number read here is only free until some other node is created. Read it right
            // before Create so that Create does not reuse a number already held by a node.
            get;
        }
    }

    /// <summary>
    /// Number is read-only, so a node is renumbered only by creating a new node with another
    /// number. X, Y and Z can be set in place.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("BC4268D0-B46D-11D2-984A-0080C86BE4DF")]
    public interface IRobotNode : IRobotDataObject
    {
        /// <summary>
        ///  This property returns the node number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743808)]
        int Number
        {
            // HasLabel returns an int rather than a bool. Test it against zero instead of
            // comparing it with 1.
            get;
        }
        /// <summary>
        ///  This method checks whether a node has a label of given type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743810)]
        int HasLabel([global::System.Runtime.InteropServices.In()] IRobotLabelType lab_type);
        /// <summary>
        ///  This method removes a label of a given type from a node.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743811)]
        void RemoveLabel([global::System.Runtime.InteropServices.In()] IRobotLabelType lab_type);
        /// <summary>
        ///  This method gets a label of a given type of a node. If a node does not have a label of such type, the function returns NULL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743813)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        IRobotLabel GetLabel([global::System.Runtime.InteropServices.In()] IRobotLabelType lab_type);
        /// <summary>
        ///  X coordinates of the node.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610809344)]
        double X
        {
            // Coordinates are in the program's own structure units. See IRobotUnitMngr for the
            // coefficient that relates them to other units.
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        ///  Y coordinates of the node.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610809346)]
        double Y
        {
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        ///  Z coordinates of the node.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610809348)]
        double Z
        {
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        ///  Whether the node is supported in the calculation model.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610809358)]
        bool HasCalcSupport
        {
            get;
        }
    }

    /// <summary>
    /// This is the data behind a node support label. It is reached by casting IRobotLabel.Data, and
    /// that cast returns null for a label of another type.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("B4598F11-C5BE-11D2-9860-0080C86BE4DF")]
    public interface IRobotNodeSupportData
    {
        /// <summary>
        ///  Type of linear (valid values: 0 - Free, 1 - Fixed in direction X, 2 -Elastic in direction X).
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743808)]
        int UX
        {
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        ///  Type of linear (valid values: 0 - Free, 1 - Fixed in direction Y, 2 - Elastic in direction Y).
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743810)]
        int UY
        {
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        ///  Type of linear (valid values: 0 - Free, 1 - Fixed in direction Z, 2 - Elastic in direction Z).
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743812)]
        int UZ
        {
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// RX, RY and RZ are declared in the same form as UX, UY and UZ. The valid codes for them
        /// are not stated here, so do not assume the translational ones apply.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743814)]
        int RX
        {
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        [global::System.Runtime.InteropServices.DispId(1610743816)]
        int RY
        {
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        [global::System.Runtime.InteropServices.DispId(1610743818)]
        int RZ
        {
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// KX, KY and KZ come after the six direction codes and before HX, HY and HZ. The dispatch
        /// ids rise by 2 in declaration order, so a new member cannot be slotted in between without
        /// breaking the layout.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743820)]
        double KX
        {
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        [global::System.Runtime.InteropServices.DispId(1610743822)]
        double KY
        {
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        [global::System.Runtime.InteropServices.DispId(1610743824)]
        double KZ
        {
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        [global::System.Runtime.InteropServices.DispId(1610743826)]
        double HX
        {
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        [global::System.Runtime.InteropServices.DispId(1610743828)]
        double HY
        {
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        [global::System.Runtime.InteropServices.DispId(1610743830)]
        double HZ
        {
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// Alpha, Beta and Gamma are the last three members, and their order must match the
        /// program's layout as well.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743832)]
        double Alpha
        {
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        [global::System.Runtime.InteropServices.DispId(1610743834)]
        double Beta
        {
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        [global::System.Runtime.InteropServices.DispId(1610743836)]
        double Gamma
        {
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
    }

    /// <summary>
    /// GetLabel on a node returns null when the node has no label of that type. Check for null, or
    /// call HasLabel first, before reading Data.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("B9E29FE1-AB0D-11D2-9845-0080C86BE4DF")]
    public interface IRobotLabel
    {
        /// <summary>
        /// Data is marshalled as IDispatch, so it arrives as a plain object. Cast it with "as" to
        /// the data interface that matches the label type, and check the result for null.
        /// </summary>
        object Data
        {
            // The DispId sits on the getter with the fixed value 3, unlike the other members here,
            // and it has to stay that way to reach the right dispatch member.
            [global::System.Runtime.InteropServices.DispId(3)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
    }

    /// <summary>
    /// Get returns RobotUnitData for one unit category. GetCoeff returns a double for the same
    /// category, so both calls take an IRobotUnitType value and not a free number.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("7E151B9A-FFB8-40AE-9A09-20EFDC3D0596")]
    public interface IRobotUnitMngr
    {
        /// <summary>
        ///  This method is used to get an object of the RobotUnitData type. The object enables getting the system of given type units.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743811)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        RobotUnitData Get([global::System.Runtime.InteropServices.In()] IRobotUnitType _type);
        [global::System.Runtime.InteropServices.DispId(1610743813)]
        double GetCoeff([global::System.Runtime.InteropServices.In()] IRobotUnitType _type);
        /// <summary>
        /// Setting UseMetricAsDefault changes program-wide state seen by every later unit query,
        /// not just by this manager reference.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743815)]
        bool UseMetricAsDefault
        {
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
    }

    /// <summary>
    /// Changing Precision or Name here changes how the analysis program presents user data of that
    /// unit type.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("DFDD1BFD-7251-4D3A-90E1-78B54C067B83")]
    public interface IRobotUnitData
    {
        /// <summary>
        ///  Number of digits after the comma used in presenting user data.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743808)]
        int Precision
        {
            // Precision is the count of digits after the decimal separator. For example, 2 shows
            // 1.2345 as 1.23, so it only affects display, not the stored value.
            get;
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        ///  User unit name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610743812)]
        string Name
        {
            // Name is marshalled as a BSTR in both directions. A .NET string passes straight
            // through, and null arrives as a null BSTR.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: global::System.Runtime.InteropServices.In(), global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}
