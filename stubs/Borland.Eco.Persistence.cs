// Stand-in for the model framework's persistence (Borland.Eco.Persistence and its namespaces),
// which cannot be had. PersistenceMapperBdp keeps a space's objects in the database behind a
// BdpConnection: a table per class (ECO_ID and its stored members), a table per many-to-many
// association, ids from the generator ECO_ID. Types named only by typeof are empty.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Borland.Data.Provider;
using Borland.Eco.ObjectImplementation;
using Borland.Eco.ObjectRepresentation;
using Borland.Eco.Persistence.Configuration;
using Borland.Eco.Persistence.ORMapping;
using Borland.Eco.Services;
using FirebirdSql.Data.FirebirdClient;

namespace Borland.Eco.Persistence
{
	/// <summary>Maps an attribute's value to one column and back.</summary>
	public interface ISingleColumnAttributemapping
	{
		string ColumnType(int length);
		void ValueToParameter(object value, IDataParameter parameter);
		void StringToParameter(string value, IDataParameter parameter);
		object ColumnToValue(object columnValue);
		bool IsEqual(object value, object columnValue);
	}

	/// <summary>
	/// These key mapper classes have empty bodies in this stub, and KeyMappers is never read. Every
	/// new object's id comes from the generator named by SystemTablePrefix plus _ID, whatever key
	/// mapper is registered, whereas in ECO the key mapper decides how ids are made.
	/// </summary>
	public class DefaultEcoIdMapper { }
	public class AttributeKeyMapper { }
	public class AutoIncKeyMapper { }
	public class GuidKeyMapper { }
	public class AutoInc16KeyMapper { }

	public class PersistenceMapperBdp
	{
		private readonly SqlDatabaseConfig config = new SqlDatabaseConfig();

		public BdpConnection Connection { get; set; }
		public EcoCompatibilityMode CompatibilityMode { get; set; }
		public SqlDatabaseConfig SqlDatabaseConfig { get { return config; } }
		public TimeSpan VersionGranularity { get; set; }

		private string IdGenerator { get { return config.SystemTablePrefix + "_ID"; } }

		/// <summary>The registered mapper of a type, where it maps a single column.</summary>
		private ISingleColumnAttributemapping MapperFor(Type type)
		{
			PersistenceMapperDefinition definition = config.PersistenceMappers.FirstOrDefault(d => d.Name == type.FullName);
			return definition == null ? null : Activator.CreateInstance(definition.Mapper) as ISingleColumnAttributemapping;
		}

		/// <summary>Stored attributes and single-valued ends, in member order.</summary>
		private static List<ModelMember> Columns(ModelClass modelClass)
		{
			return modelClass.Members.Where(m => m.IsAttribute ? m.Persistent && !m.Derived : !m.Multi).ToList();
		}

		/// <summary>The many-valued ends whose opposite holds many too: each is stored in its association's table.</summary>
		private static IEnumerable<ModelMember> LinkEnds(ModelClass modelClass)
		{
			return modelClass.Members.Where(m => m.Multi && m.Opposite.Multi);
		}

		/// <summary>One end of each many-to-many association: its table has a column named after each end,
		/// holding the ids of the objects at that end.</summary>
		private static IEnumerable<ModelMember> Associations(IEnumerable<ModelClass> classes)
		{
			return classes.SelectMany(LinkEnds).GroupBy(e => e.Association).Select(g => g.First());
		}

		private string ColumnType(ModelMember member)
		{
			if (!member.IsAttribute)
				return "INTEGER";
			ISingleColumnAttributemapping mapper = MapperFor(member.Type);
			if (mapper != null)
				return mapper.ColumnType(config.DefaultStringLength);
			// Without a registered single-column mapper, only string, DateTime and int get a
			// column here and any other attribute type throws, whereas ECO's default mappers also
			// cover types such as bool, double and decimal.
			if (member.Type == typeof(string))
				return "VARCHAR(" + config.DefaultStringLength + ")";
			if (member.Type == typeof(DateTime))
				return "TIMESTAMP";
			if (member.Type == typeof(int))
				return "INTEGER";
			throw new NotSupportedException("No column type for " + member.Type);
		}

		private static FbCommand Command(FbTransaction transaction, string sql, params object[] values)
		{
			var command = new FbCommand(sql, transaction.Connection, transaction);
			for (int i = 0; i < values.Length; i++)
				command.Parameters.Add(new FbParameter("@p" + i, values[i]));
			return command;
		}

		private static string Parameters(int count)
		{
			return string.Join(", ", Enumerable.Range(0, count).Select(i => "@p" + i));
		}

		/// <summary>Creates the missing tables, then loads every saved object and its links.</summary>
		internal void Load(ObjectStore store)
		{
			List<ModelClass> classes = store.TypeSystem.Classes;
			using (FbConnection connection = Connection.Open())
			{
				using (FbTransaction transaction = connection.BeginTransaction())
				{
					if (Convert.ToInt32(Command(transaction, "SELECT COUNT(*) FROM RDB$GENERATORS WHERE RDB$GENERATOR_NAME = @p0", IdGenerator).ExecuteScalar()) == 0)
						Command(transaction, "CREATE SEQUENCE " + IdGenerator).ExecuteNonQuery();
					foreach (ModelClass modelClass in classes)
						CreateTable(transaction, modelClass.Name, new[] { "ECO_ID INTEGER " + config.SQLforNotNull + " PRIMARY KEY" }
							.Concat(Columns(modelClass).Select(m => m.Name + " " + ColumnType(m))));
					foreach (ModelMember end in Associations(classes))
						CreateTable(transaction, end.Association.Name, new[] { end.Name + " INTEGER", end.Opposite.Name + " INTEGER" });
					transaction.Commit();
				}
				using (FbTransaction transaction = connection.BeginTransaction())
				{
					var byId = new Dictionary<int, ObjectContent>();
					var references = new List<Tuple<ObjectContent, ModelMember, int>>();
					foreach (ModelClass modelClass in classes)
					{
						List<ModelMember> columns = Columns(modelClass);
						string sql = "SELECT " + string.Join(", ", new[] { "ECO_ID" }.Concat(columns.Select(m => m.Name))) + " FROM " + modelClass.Name;
						using (FbDataReader reader = Command(transaction, sql).ExecuteReader())
							while (reader.Read())
							{
								var content = new ObjectContent(store, modelClass) { Id = reader.GetInt32(0) };
								for (int i = 0; i < columns.Count; i++)
								{
									if (columns[i].IsAttribute)
										content.Values[columns[i].Index] = ColumnToValue(columns[i], reader.GetValue(i + 1));
									else if (!reader.IsDBNull(i + 1))
										references.Add(Tuple.Create(content, columns[i], reader.GetInt32(i + 1)));
								}
								content.Object = Activator.CreateInstance(modelClass.Type, (IContent)content);
								byId[content.Id] = content;
								store.Objects.Add(content);
							}
					}
					store.Loading = true;
					try
					{
						foreach (var reference in references)
							store.Link(reference.Item1, reference.Item2, byId[reference.Item3], -1);
						foreach (ModelMember end in Associations(classes))
						{
							string sql = "SELECT " + end.Opposite.Name + ", " + end.Name + " FROM " + end.Association.Name;
							using (FbDataReader reader = Command(transaction, sql).ExecuteReader())
								while (reader.Read())
									store.Link(byId[reader.GetInt32(0)], end, byId[reader.GetInt32(1)], -1);
						}
					}
					finally
					{
						store.Loading = false;
					}
					transaction.Commit();
				}
			}
			store.OnChanged();
		}

		private static void CreateTable(FbTransaction transaction, string name, IEnumerable<string> columns)
		{
			if (Convert.ToInt32(Command(transaction, "SELECT COUNT(*) FROM RDB$RELATIONS WHERE RDB$RELATION_NAME = @p0", name.ToUpperInvariant()).ExecuteScalar()) == 0)
				Command(transaction, "CREATE TABLE " + name + " (" + string.Join(", ", columns) + ")").ExecuteNonQuery();
		}

		private object ColumnToValue(ModelMember member, object column)
		{
			ISingleColumnAttributemapping mapper = MapperFor(member.Type);
			object value = mapper != null ? mapper.ColumnToValue(column) : column is DBNull ? null : Convert.ChangeType(column, member.Type);
			return value ?? (member.Type.IsValueType ? Activator.CreateInstance(member.Type) : null);
		}

		private FbParameter Parameter(string name, ModelMember member, object value)
		{
			var parameter = new FbParameter { ParameterName = name };
			ISingleColumnAttributemapping mapper = MapperFor(member.Type);
			if (mapper != null)
				mapper.ValueToParameter(value, parameter);
			else
				parameter.Value = value ?? DBNull.Value;
			return parameter;
		}

		/// <summary>Writes the objects in one transaction: new ones inserted, changed ones updated,
		/// deleted ones removed, and the many-to-many links of each rewritten.</summary>
		internal void Save(ObjectStore store, IList<IObject> objects)
		{
			List<ObjectContent> contents = objects.Cast<ObjectContent>().ToList();
			var newIds = new Dictionary<ObjectContent, int>();
			Func<object, object> idOf = o =>
			{
				ObjectContent content = ObjectStore.ContentOf(o);
				return content == null ? (object)DBNull.Value : content.Id != 0 ? content.Id : newIds[content];
			};
			using (FbConnection connection = Connection.Open())
			using (FbTransaction transaction = connection.BeginTransaction())
			{
				foreach (ObjectContent content in contents.Where(c => c.Id == 0 && !c.Deleted))
					newIds[content] = Convert.ToInt32(Command(transaction, "SELECT GEN_ID(" + IdGenerator + ", 1) FROM RDB$DATABASE").ExecuteScalar());
				foreach (ObjectContent content in contents)
				{
					object id = idOf(content.Object);
					// A deleted object's lists are empty: its links were undone before its creation was.
					foreach (ModelMember end in LinkEnds(content.Class))
					{
						Command(transaction, "DELETE FROM " + end.Association.Name + " WHERE " + end.Opposite.Name + " = @p0", id).ExecuteNonQuery();
						foreach (object item in content.List(end))
							Command(transaction, "INSERT INTO " + end.Association.Name + " (" + end.Opposite.Name + ", " + end.Name + ") VALUES (@p0, @p1)", id, idOf(item)).ExecuteNonQuery();
					}
					if (content.Deleted)
					{
						Command(transaction, "DELETE FROM " + content.Class.Name + " WHERE ECO_ID = @p0", id).ExecuteNonQuery();
						continue;
					}
					List<ModelMember> columns = Columns(content.Class);
					string sql = content.Id == 0
						? "INSERT INTO " + content.Class.Name + " (" + string.Join(", ", columns.Select(m => m.Name)) + ", ECO_ID) VALUES (" + Parameters(columns.Count + 1) + ")"
						: "UPDATE " + content.Class.Name + " SET " + string.Join(", ", columns.Select((m, i) => m.Name + " = @p" + i)) + " WHERE ECO_ID = @p" + columns.Count;
					FbCommand command = Command(transaction, sql);
					for (int i = 0; i < columns.Count; i++)
					{
						object value = content.Values[columns[i].Index];
						command.Parameters.Add(columns[i].IsAttribute ? Parameter("@p" + i, columns[i], value) : new FbParameter("@p" + i, idOf(value)));
					}
					command.Parameters.Add(new FbParameter("@p" + columns.Count, id));
					command.ExecuteNonQuery();
				}
				transaction.Commit();
			}
			foreach (KeyValuePair<ObjectContent, int> saved in newIds)
				saved.Key.Id = saved.Value;
			store.Saved(contents);
		}
	}

	internal sealed class PersistenceService : IPersistenceService
	{
		private readonly PersistenceMapperBdp mapper;
		private readonly ObjectStore store;

		internal PersistenceService(PersistenceMapperBdp mapper, ObjectStore store)
		{
			this.mapper = mapper;
			this.store = store;
		}

		public void UpdateDatabaseWithList(IList<IObject> objects) { mapper.Save(store, objects); }
	}
}

namespace Borland.Eco.Persistence.Default
{
	/// <summary>Base of a mapper that stores a value as text.</summary>
	public abstract class AbstractStringSingleColumnAttribute
	{
		/// <summary>Throws unless the value is null, DBNull or of the type.</summary>
		protected void EnsureType(object value, Type type)
		{
			if (value != null && !(value is DBNull) && !type.IsInstanceOfType(value))
				throw new ArgumentException(value.GetType() + " is not " + type);
		}

		public abstract object ColumnToValue(object columnValue);
		public abstract bool IsEqual(object value, object columnValue);
	}

	/// <summary>
	/// These mapper classes have empty bodies in this stub and implement no
	/// ISingleColumnAttributemapping. Registering one makes MapperFor return null, so the built-in
	/// string, DateTime and int handling applies instead, whereas in ECO each of them maps its type
	/// to and from a column.
	/// </summary>
	public class CharAsChar { }
	public class StringAsVarChar { }
	public class DateTimeAsTimeStamp { }
	public class GuidAsVarChar32 { }
	public class BooleanAsInteger { }
	public class BooleanAsYNChar { }
	public class ByteAsSmallInt { }
	public class SByteAsSmallInt { }
	public class Int16AsSmallint { }
	public class UInt16AsLongInteger { }
	public class Int32AsInteger { }
	public class UInt32AsLongInteger { }
	public class UInt64AsDecimal { }
	public class SingleAsSingle { }
	public class DoubleAsDouble { }
	public class TimeSpanAsTimeStamp { }
}

namespace Borland.Eco.Persistence.Interbase
{
	/// <summary>
	/// Like the default mappers above, these InterBase mappers are empty in this stub and are never
	/// used as column mappings, unlike ECO, where they map their types to InterBase columns.
	/// </summary>
	public class Int64AsLongInteger { }
	public class DecimalAsDecimal { }
	public class ByteArrayAsBdpBlob { }
	public class StringAsBdpBlob { }
	public class Int32AsAutoInc { }
	public class Int16AsAutoInc { }
}

namespace Borland.Eco.Persistence.ORMapping
{
	public enum EcoCompatibilityMode
	{
		Eco
	}
}

namespace Borland.Eco.Persistence.Configuration
{
	public class KeyMapperDefinition
	{
		public Type Mapper { get; set; }
		public string Name { get; set; }
	}

	/// <summary>Registers a mapper class for a type, by the type's full name.</summary>
	public class PersistenceMapperDefinition
	{
		public Type Mapper { get; set; }
		public string Name { get; set; }
	}

	/// <summary>The database's settings. The mapper uses DefaultStringLength, SQLforNotNull and
	/// SystemTablePrefix; the others are kept as set.</summary>
	public class SqlDatabaseConfig
	{
		private readonly List<KeyMapperDefinition> keyMappers = new List<KeyMapperDefinition>();
		private readonly List<PersistenceMapperDefinition> persistenceMappers = new List<PersistenceMapperDefinition>();

		public List<KeyMapperDefinition> KeyMappers { get { return keyMappers; } }
		public List<PersistenceMapperDefinition> PersistenceMappers { get { return persistenceMappers; } }
		public string BooleanTrueLiteral { get; set; }
		public string DateTimeFormat { get; set; }
		public DateTime DefaultDateTime { get; set; }
		public short DefaultStringLength { get; set; }
		public string DropColumnTemplate { get; set; }
		public string DropIndexTemplate { get; set; }
		public string DropTableTemplate { get; set; }
		public int FetchBlockSize { get; set; }
		public string LengthFunctionName { get; set; }
		public short MaxDbIdentifierLength { get; set; }
		public short MaxIndexNameLength { get; set; }
		public short MaxParamsInIdList { get; set; }
		public string ReservedWords { get; set; }
		public string SQLforNotNull { get; set; }
		public string SqlScriptCommentStart { get; set; }
		public string SqlScriptCommentStop { get; set; }
		public string SqlScriptCommitTransaction { get; set; }
		public string SqlScriptRollBackTransaction { get; set; }
		public string SqlScriptSeparator { get; set; }
		public string SqlScriptStartTransaction { get; set; }
		public string SqlScriptTerminator { get; set; }
		public bool SupportsConstraintsInCreateTable { get; set; }
		public string SystemTablePrefix { get; set; }
		public bool UseSQL92Joins { get; set; }
	}
}
