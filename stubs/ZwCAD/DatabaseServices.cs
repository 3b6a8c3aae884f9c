// Stand-in for ZWCAD's ZwSoft.ZwCAD.DatabaseServices: a drawing database holding the objects
// ZWGeo adds, with only the members ZWGeo calls. No undo, no file format.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZwSoft.ZwCAD.Colors;
using ZwSoft.ZwCAD.Geometry;

namespace ZwSoft.ZwCAD.DatabaseServices
{
    public enum OpenMode { ForRead, ForWrite, ForNotify }

    public enum DxfCode { ExtendedDataAsciiString = 1000, ExtendedDataRegAppName = 1001 }

    public struct ObjectId
    {
        internal readonly DBObject Object;

        internal ObjectId(DBObject obj)
        {
            Object = obj;
        }

        public bool IsNull => Object == null;
    }

    public struct TypedValue
    {
        public int TypeCode { get; }
        public object Value { get; }

        public TypedValue(int typeCode, object value)
        {
            TypeCode = typeCode;
            Value = value;
        }
    }

    public class ResultBuffer
    {
        private readonly TypedValue[] _values;

        public ResultBuffer(params TypedValue[] values)
        {
            _values = values;
        }

        public TypedValue[] AsArray()
        {
            return _values;
        }
    }

    public class DBObject
    {
        public ObjectId ObjectId { get; internal set; }
        public Database Database { get; internal set; }
        public bool IsErased { get; private set; }
        private ResultBuffer _xdata;

        /// <summary>extended data: its application names must be registered in the drawing (RegAppTable)</summary>
        public ResultBuffer XData
        {
            get { return _xdata; }
            set
            {
                foreach (TypedValue v in value.AsArray().Where(v => v.TypeCode == (int)DxfCode.ExtendedDataRegAppName))
                    if (!Database.RegApps.Has((string)v.Value))
                        throw new InvalidOperationException("eRegappIdNotFound: " + v.Value);
                _xdata = value;
            }
        }

        internal void AddTo(Database db)
        {
            Database = db;
            ObjectId = new ObjectId(this);
        }

        public void Erase()
        {
            Erase(true);
        }

        /// <summary>Erase(false) restores an erased object, as undo does</summary>
        public void Erase(bool erasing)
        {
            IsErased = erasing;
            Database?.OnErased(this, erasing);
        }
    }

    public class Entity : DBObject
    {
        public string Layer { get; set; } = "0";
        public Color Color { get; set; }
        public virtual Extents3d GeometricExtents => new Extents3d();
    }

    public class DBText : Entity
    {
        public string TextString { get; set; }
        public Point3d Position { get; set; }
        public double Height { get; set; }

        public override string ToString()
        {
            return "Text \"" + TextString + "\" at " + Position;
        }
    }

    public enum HatchPatternType { UserDefined, PreDefined, CustomDefined }

    public enum HatchLoopTypes { Default = 0, External = 1, Outermost = 16 }

    public class ObjectIdCollection : List<ObjectId>
    {
    }

    public class Hatch : Entity
    {
        private readonly List<ObjectIdCollection> _loops = new List<ObjectIdCollection>();

        public string PatternName { get; private set; }

        public void SetHatchPattern(HatchPatternType type, string name)
        {
            PatternName = name;
        }

        public void AppendLoop(HatchLoopTypes type, ObjectIdCollection ids)
        {
            _loops.Add(ids);
        }

        public int NumberOfLoops => _loops.Count;

        /// <summary>
        /// Empty here, so no pattern lines are computed; ZWCAD's EvaluateHatch builds the hatch
        /// lines from its loops.
        /// </summary>
        public void EvaluateHatch(bool underEstimateNumLines)
        {
        }

        /// <summary>
        /// Gives the extents of the first boundary object only and throws when there are no loops;
        /// ZWCAD gives the box of the whole hatch.
        /// </summary>
        public override Extents3d GeometricExtents => _loops.SelectMany(ids => ids).Select(id => ((Entity)id.Object).GeometricExtents).First();

        public override string ToString()
        {
            return "Hatch " + PatternName + " of " + string.Join(" ", _loops.SelectMany(ids => ids).Select(id => id.Object));
        }
    }

    public class DBPoint : Entity
    {
        public Point3d Position { get; set; }

        public DBPoint(Point3d position)
        {
            Position = position;
        }

        public override Extents3d GeometricExtents => new Extents3d(Position, Position);

        public override string ToString()
        {
            return "Point " + Position;
        }
    }

    public class Polyline : Entity
    {
        private readonly List<Point2d> _vertices = new List<Point2d>();

        public bool Closed { get; set; }

        public int NumberOfVertices => _vertices.Count;

        /// <summary>
        /// Bulge and widths are ignored here, so arcs come out as straight segments; ZWCAD keeps
        /// them for each vertex.
        /// </summary>
        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth)
        {
            _vertices.Insert(index, pt);
        }

        public Point2d GetPoint2dAt(int index)
        {
            return _vertices[index];
        }

        public override Extents3d GeometricExtents => new Extents3d(
            new Point3d(_vertices.Min(v => v.X), _vertices.Min(v => v.Y), 0), new Point3d(_vertices.Max(v => v.X), _vertices.Max(v => v.Y), 0));

        public override string ToString()
        {
            return "Polyline " + string.Join(" ", _vertices.Select(v => "(" + v.X + "," + v.Y + ")")) + (Closed ? " closed" : "");
        }
    }

    public class RasterImageDef : DBObject
    {
        public static ObjectId GetImageDictionary(Database db)
        {
            return db.ImageDictionary?.ObjectId ?? new ObjectId();
        }

        /// <summary>the drawing's image dictionary, made when it has none</summary>
        public static ObjectId CreateImageDictionary(Database db)
        {
            if (db.ImageDictionary == null)
            {
                db.ImageDictionary = new DBDictionary();
                db.ImageDictionary.AddTo(db);
            }
            return db.ImageDictionary.ObjectId;
        }

        public string SourceFileName { get; set; }
        public string ActiveFileName => SourceFileName;

        /// <summary>the stand-in draws no images</summary>
        public void Load()
        {
        }

        public void Unload(bool modifyDatabase)
        {
        }
    }

    public class RasterImage : Entity
    {
        public ObjectId ImageDefId { get; set; }
        public CoordinateSystem3d Orientation { get; set; }

        public override string ToString()
        {
            return "Image " + (ImageDefId.Object as RasterImageDef)?.SourceFileName + " at " + Orientation.Origin;
        }
    }

    /// <summary>the named objects of a drawing (the image dictionary)</summary>
    public class DBDictionary : DBObject
    {
        private readonly Dictionary<string, DBObject> _entries = new Dictionary<string, DBObject>(StringComparer.OrdinalIgnoreCase);

        public ObjectId SetAt(string name, DBObject obj)
        {
            obj.AddTo(Database);
            _entries[name] = obj;
            return obj.ObjectId;
        }
    }

    public class SymbolTableRecord : DBObject
    {
        public string Name { get; set; }
    }

    public class LayerTableRecord : SymbolTableRecord
    {
        private Color _color;

        public Color Color
        {
            get { return _color; }
            set { _color = value ?? throw new ArgumentNullException(nameof(value)); }
        }
    }

    public class RegAppTableRecord : SymbolTableRecord
    {
    }

    /// <summary>records by name (layers, registered applications)</summary>
    public class SymbolTable : DBObject
    {
        private readonly Dictionary<string, SymbolTableRecord> _records = new Dictionary<string, SymbolTableRecord>(StringComparer.OrdinalIgnoreCase);

        public bool Has(string name)
        {
            return _records.ContainsKey(name);
        }

        public ObjectId Add(SymbolTableRecord record)
        {
            record.AddTo(Database);
            // A duplicate name silently replaces the record here; ZWCAD's Add throws
            // eDuplicateRecordName.
            _records[record.Name] = record;
            return record.ObjectId;
        }
    }

    public class LayerTable : SymbolTable
    {
    }

    public class RegAppTable : SymbolTable
    {
    }

    /// <summary>the model space: the entities of the drawing</summary>
    public class BlockTableRecord : DBObject, IEnumerable<ObjectId>
    {
        internal readonly List<Entity> Entities = new List<Entity>();

        public ObjectId AppendEntity(Entity entity)
        {
            entity.AddTo(Database);
            Entities.Add(entity);
            return entity.ObjectId;
        }

        public IEnumerator<ObjectId> GetEnumerator()
        {
            return Entities.Select(e => e.ObjectId).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ObjectErasedEventArgs : EventArgs
    {
        public DBObject DBObject { get; }
        public bool Erased { get; }

        public ObjectErasedEventArgs(DBObject dbObject, bool erased)
        {
            DBObject = dbObject;
            Erased = erased;
        }
    }

    public delegate void ObjectErasedEventHandler(object sender, ObjectErasedEventArgs e);

    public class Database
    {
        private readonly BlockTableRecord _modelSpace = new BlockTableRecord();
        private readonly LayerTable _layers = new LayerTable();
        internal readonly RegAppTable RegApps = new RegAppTable();
        internal DBDictionary ImageDictionary;

        public event ObjectErasedEventHandler ObjectErased;

        public Database()
        {
            _modelSpace.AddTo(this);
            _layers.AddTo(this);
            RegApps.AddTo(this);
            _layers.Add(new LayerTableRecord { Name = "0" });
            TransactionManager = new TransactionManager();
        }

        public TransactionManager TransactionManager { get; }
        public ObjectId CurrentSpaceId => _modelSpace.ObjectId;
        public ObjectId LayerTableId => _layers.ObjectId;
        public ObjectId RegAppTableId => RegApps.ObjectId;

        internal void OnErased(DBObject obj, bool erasing)
        {
            if (obj is Entity e)
            {
                _modelSpace.Entities.Remove(e);
                if (!erasing)
                    _modelSpace.Entities.Add(e);
            }
            ObjectErased?.Invoke(this, new ObjectErasedEventArgs(obj, erasing));
        }
    }

    public class TransactionManager
    {
        public Transaction StartTransaction()
        {
            return new Transaction();
        }
    }

    public class Transaction : IDisposable
    {
        /// <summary>
        /// The mode is ignored, so the object comes back writable whatever is asked; ZWCAD refuses
        /// changes to an object opened ForRead.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            if (id.IsNull)
                throw new ArgumentNullException(nameof(id));
            return id.Object;
        }

        /// <summary>the object must already be in the drawing (appended, added to a table or dictionary)</summary>
        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (obj.ObjectId.IsNull)
                throw new InvalidOperationException("eNotInDatabase");
        }

        /// <summary>
        /// Commit and Dispose do nothing, so every change stays even without Commit; ZWCAD rolls
        /// back a transaction that is disposed before it is committed.
        /// </summary>
        public void Commit()
        {
        }

        public void Dispose()
        {
        }
    }
}

namespace ZwSoft.ZwCAD.Colors
{
    public class Color
    {
        public byte Red { get; private set; }
        public byte Green { get; private set; }
        public byte Blue { get; private set; }

        public static Color FromRgb(byte red, byte green, byte blue)
        {
            return new Color { Red = red, Green = green, Blue = blue };
        }
    }
}
