// Stand-in EF6 provider for PostgreSQL (stubs/Ef6Postgres): SQL generation from EF6 command trees.
// Each relational node is compiled into a SELECT statement object (select list, FROM with aliases
// named after the binding variables, WHERE, GROUP BY, ORDER BY, LIMIT/OFFSET); when an outer node
// would clash with a clause the input already has, the input is nested as an aliased derived table.
// Variable references and property chains (Extent1.Col, Join1.Extent1.Col) are resolved through a
// symbol table whose leaves carry the SQL text of a column. Only the shapes the program runs are
// covered (the list is in the header comment of PgProviderServices.cs); anything else throws
// NotSupportedException naming the expression kind.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Text;
using NpgsqlTypes;

namespace Ef6Postgres
{
    /// <summary>A parameter of a generated command.</summary>
    internal sealed class PgParam
    {
        public string Name;
        public NpgsqlDbType Type;
        public object Value;
        public bool HasValue;
    }

    /// <summary>What a variable or property chain stands for: a column (SQL text) or a row of named fields.</summary>
    internal abstract class Sym { }

    internal sealed class ScalarSym : Sym
    {
        public readonly string Sql;
        public ScalarSym(string sql) { Sql = sql; }
    }

    internal sealed class RowSym : Sym
    {
        public readonly List<KeyValuePair<string, Sym>> Fields;
        public RowSym(List<KeyValuePair<string, Sym>> fields) { Fields = fields; }

        public Sym Get(string name)
        {
            foreach (var f in Fields) if (f.Key == name) return f.Value;
            throw new InvalidOperationException("Ef6Postgres: no field " + name + " in row (" + string.Join(", ", Fields.Select(x => x.Key)) + ")");
        }
    }

    /// <summary>A single-row subquery (DbElementExpression) whose columns are picked by property access.</summary>
    internal sealed class SubquerySym : Sym
    {
        public readonly Stmt Stmt;
        public SubquerySym(Stmt stmt) { Stmt = stmt; }
    }

    internal enum FromKind { Table, Join, Derived }

    /// <summary>One SELECT statement under construction.</summary>
    internal sealed class Stmt
    {
        public string From;
        public FromKind Kind;
        public Sym Row;                                 // the FROM row, what clauses of this statement see
        public List<KeyValuePair<string, string>> Columns; // (sql, name); null while the statement has no select list
        public Sym Shape;                               // the output row, leaves are column names
        public bool Distinct;
        public readonly List<string> Where = new List<string>();
        public List<string> GroupBy;                    // non-null once aggregated (empty: aggregate over all rows)
        public List<string> OrderBy = new List<string>();
        public string Limit, Offset;
        public bool WithTies;

        public bool IsPure
        {
            get { return Columns == null && !Distinct && Where.Count == 0 && GroupBy == null && OrderBy.Count == 0 && Limit == null && Offset == null; }
        }

        public string ToSql(List<KeyValuePair<string, string>> columns = null)
        {
            columns = columns ?? Columns;
            var sb = new StringBuilder("SELECT ");
            if (Distinct) sb.Append("DISTINCT ");
            sb.Append(string.Join(", ", columns.Select(c => c.Key + " AS " + PgTypes.Quote(c.Value))));
            sb.Append(" FROM ").Append(From);
            if (Where.Count > 0) sb.Append(" WHERE ").Append(string.Join(" AND ", Where));
            if (GroupBy != null && GroupBy.Count > 0) sb.Append(" GROUP BY ").Append(string.Join(", ", GroupBy));
            if (OrderBy.Count > 0) sb.Append(" ORDER BY ").Append(string.Join(", ", OrderBy));
            if (WithTies && Limit != null)
            {
                if (Offset != null) sb.Append(" OFFSET (").Append(Offset).Append(") ROWS");
                sb.Append(" FETCH FIRST (").Append(Limit).Append(") ROWS WITH TIES");
            }
            else
            {
                if (Limit != null) sb.Append(" LIMIT ").Append(Limit);
                if (Offset != null) sb.Append(" OFFSET ").Append(Offset);
            }
            return sb.ToString();
        }
    }

    internal sealed class PgSqlGenerator
    {
        private readonly Dictionary<string, Sym> _vars = new Dictionary<string, Sym>(StringComparer.Ordinal);
        private readonly HashSet<string> _aliases = new HashSet<string>(StringComparer.Ordinal);
        private readonly bool _constantsAsParameters;
        public readonly List<PgParam> Parameters = new List<PgParam>();

        private PgSqlGenerator(bool constantsAsParameters)
        {
            _constantsAsParameters = constantsAsParameters;
        }

        private static string Q(string name) { return PgTypes.Quote(name); }

        // ------------------------------------------------------------------ entry points

        public static string Generate(DbCommandTree tree, out List<PgParam> parameters)
        {
            PgSqlGenerator g;
            string sql;
            switch (tree)
            {
                case DbQueryCommandTree q:
                    g = new PgSqlGenerator(false);
                    sql = g.Query(q);
                    break;
                case DbInsertCommandTree ins:
                    g = new PgSqlGenerator(true);
                    sql = g.Insert(ins);
                    break;
                case DbUpdateCommandTree upd:
                    g = new PgSqlGenerator(true);
                    sql = g.Update(upd);
                    break;
                case DbDeleteCommandTree del:
                    g = new PgSqlGenerator(true);
                    sql = g.Delete(del);
                    break;
                case DbFunctionCommandTree fn:
                    g = new PgSqlGenerator(false);
                    sql = g.Function(fn);
                    break;
                default:
                    throw new NotSupportedException("Ef6Postgres: command tree " + tree.GetType().Name);
            }
            // Parameters declared by the tree (query and function trees): values are set later by EF.
            foreach (var p in tree.Parameters)
                g.Parameters.Add(new PgParam { Name = p.Key, Type = PgTypes.DbTypeOf(p.Value) });
            parameters = g.Parameters;
            return sql;
        }

        private string Query(DbQueryCommandTree tree)
        {
            Stmt s = Rel(tree.Query, "Top");
            EnsureColumns(s);
            return s.ToSql();
        }

        // ------------------------------------------------------------------ DML

        private static string TableName(EntitySetBase set)
        {
            var es = set as EntitySet;
            string table = es != null && !string.IsNullOrEmpty(es.Table) ? es.Table : set.Name;
            string schema = es != null ? es.Schema : null;
            return string.IsNullOrEmpty(schema) ? Q(table) : Q(schema) + "." + Q(table);
        }

        private DbScanExpression Target(DbModificationCommandTree tree)
        {
            var scan = tree.Target.Expression as DbScanExpression;
            if (scan == null) throw new NotSupportedException("Ef6Postgres: DML target " + tree.Target.Expression.ExpressionKind);
            return scan;
        }

        /// <summary>Binds the DML target variable to bare column names (no alias in INSERT/UPDATE/DELETE).</summary>
        private void BindTarget(DbModificationCommandTree tree)
        {
            var type = (EntityTypeBase)((CollectionType)tree.Target.Expression.ResultType.EdmType).TypeUsage.EdmType;
            _vars[tree.Target.VariableName] = new RowSym(type.Members.OfType<EdmProperty>().Select(p => new KeyValuePair<string, Sym>(p.Name, new ScalarSym(Q(p.Name)))).ToList());
        }

        private string AddParameter(object value, TypeUsage type)
        {
            string name = "p" + Parameters.Count.ToString(CultureInfo.InvariantCulture);
            NpgsqlDbType t = PgTypes.DbTypeOf(type);
            Parameters.Add(new PgParam { Name = name, Type = t, Value = PgTypes.ParameterValue(value, t), HasValue = true });
            return "@" + name;
        }

        /// <summary>The value of a SET clause: constants and nulls become parameters typed like the column.</summary>
        private string SetValue(DbSetClause clause)
        {
            var prop = (DbPropertyExpression)clause.Property;
            TypeUsage columnType = prop.Property.TypeUsage;
            if (clause.Value is DbConstantExpression c) return AddParameter(c.Value, columnType);
            if (clause.Value is DbNullExpression) return AddParameter(null, columnType);
            return S(clause.Value);
        }

        private string Returning(DbExpression returning)
        {
            if (returning == null) return "";
            var row = returning as DbNewInstanceExpression;
            if (row == null) throw new NotSupportedException("Ef6Postgres: RETURNING " + returning.ExpressionKind);
            var props = ((RowType)row.ResultType.EdmType).Properties;
            var cols = new List<string>();
            for (int i = 0; i < row.Arguments.Count; i++)
            {
                // EF reads the returned values by column name and wants exactly the property's CLR type.
                cols.Add("CAST(" + S(row.Arguments[i]) + " AS " + PgTypes.CastName(props[i].TypeUsage) + ") AS " + Q(props[i].Name));
            }
            return " RETURNING " + string.Join(", ", cols);
        }

        private string Insert(DbInsertCommandTree tree)
        {
            DbScanExpression scan = Target(tree);
            BindTarget(tree);
            var sb = new StringBuilder("INSERT INTO ").Append(TableName(scan.Target));
            if (tree.SetClauses.Count == 0)
            {
                sb.Append(" DEFAULT VALUES");
            }
            else
            {
                var names = new List<string>();
                var values = new List<string>();
                foreach (DbSetClause clause in tree.SetClauses)
                {
                    names.Add(Q(((DbPropertyExpression)clause.Property).Property.Name));
                    values.Add(SetValue(clause));
                }
                sb.Append(" (").Append(string.Join(", ", names)).Append(") VALUES (").Append(string.Join(", ", values)).Append(")");
            }
            sb.Append(Returning(tree.Returning));
            return sb.ToString();
        }

        private string Update(DbUpdateCommandTree tree)
        {
            DbScanExpression scan = Target(tree);
            BindTarget(tree);
            var sb = new StringBuilder("UPDATE ").Append(TableName(scan.Target)).Append(" SET ");
            if (tree.SetClauses.Count == 0)
            {
                // Nothing to set (EF still wants the row checked and counted): set a key column to itself.
                var type = (EntityType)((CollectionType)tree.Target.Expression.ResultType.EdmType).TypeUsage.EdmType;
                string key = Q(type.KeyMembers[0].Name);
                sb.Append(key).Append(" = ").Append(key);
            }
            else
            {
                sb.Append(string.Join(", ", tree.SetClauses.Cast<DbSetClause>().Select(c => Q(((DbPropertyExpression)c.Property).Property.Name) + " = " + SetValue(c))));
            }
            if (tree.Predicate != null) sb.Append(" WHERE ").Append(S(tree.Predicate));
            sb.Append(Returning(tree.Returning));
            return sb.ToString();
        }

        private string Delete(DbDeleteCommandTree tree)
        {
            DbScanExpression scan = Target(tree);
            BindTarget(tree);
            var sb = new StringBuilder("DELETE FROM ").Append(TableName(scan.Target));
            if (tree.Predicate != null) sb.Append(" WHERE ").Append(S(tree.Predicate));
            return sb.ToString();
        }

        /// <summary>A store function call as SELECT * FROM schema.name(@params).</summary>
        private string Function(DbFunctionCommandTree tree)
        {
            EdmFunction f = tree.EdmFunction;
            string name = Q(f.StoreFunctionNameAttribute ?? f.Name);
            if (!string.IsNullOrEmpty(f.Schema)) name = Q(f.Schema) + "." + name;
            return "SELECT * FROM " + name + "(" + string.Join(", ", tree.Parameters.Select(p => "@" + p.Key)) + ")";
        }

        // ------------------------------------------------------------------ statements

        private string NewAlias(string hint)
        {
            if (string.IsNullOrEmpty(hint)) hint = "T";
            string alias = hint;
            for (int i = 1; !_aliases.Add(alias); i++) alias = hint + "_" + i.ToString(CultureInfo.InvariantCulture);
            return alias;
        }

        private static List<EdmProperty> ElementProperties(TypeUsage collectionType)
        {
            EdmType element = ((CollectionType)collectionType.EdmType).TypeUsage.EdmType;
            if (element is RowType rt) return rt.Properties.ToList();
            if (element is EntityTypeBase et) return et.Members.OfType<EdmProperty>().ToList();
            if (element is ComplexType ct) return ct.Properties.ToList();
            return null; // scalar elements
        }

        /// <summary>Gives the statement a select list: all leaf columns of its FROM row, with unique names.</summary>
        private static void EnsureColumns(Stmt s)
        {
            if (s.Columns != null) return;
            s.Columns = new List<KeyValuePair<string, string>>();
            var used = new HashSet<string>(StringComparer.Ordinal);
            s.Shape = Flatten(s.Row, s.Columns, used, "C");
        }

        private static Sym Flatten(Sym sym, List<KeyValuePair<string, string>> cols, HashSet<string> used, string hint)
        {
            if (sym is ScalarSym sc)
            {
                string name = hint;
                for (int i = 1; !used.Add(name); i++) name = hint + i.ToString(CultureInfo.InvariantCulture);
                cols.Add(new KeyValuePair<string, string>(sc.Sql, name));
                return new ScalarSym(name);
            }
            if (sym is RowSym row)
                return new RowSym(row.Fields.Select(f => new KeyValuePair<string, Sym>(f.Key, Flatten(f.Value, cols, used, f.Key))).ToList());
            throw new NotSupportedException("Ef6Postgres: cannot select " + sym.GetType().Name);
        }

        /// <summary>The symbol for the output of a derived table: leaves become alias.column.</summary>
        private static Sym Mirror(Sym shape, string alias)
        {
            if (shape is ScalarSym sc) return new ScalarSym(Q(alias) + "." + Q(sc.Sql));
            var row = (RowSym)shape;
            return new RowSym(row.Fields.Select(f => new KeyValuePair<string, Sym>(f.Key, Mirror(f.Value, alias))).ToList());
        }

        /// <summary>Nests the statement as a derived table "(SELECT ...) AS alias".</summary>
        private Stmt Wrap(Stmt inner, string aliasHint)
        {
            EnsureColumns(inner);
            string alias = NewAlias(aliasHint);
            return new Stmt
            {
                From = "(" + inner.ToSql() + ") AS " + Q(alias),
                Kind = FromKind.Derived,
                Row = Mirror(inner.Shape, alias),
            };
        }

        /// <summary>The input of a node that binds a variable; nested when the node cannot add its clause in place.</summary>
        private Stmt Input(DbExpression input, string var, Func<Stmt, bool> mustWrap)
        {
            Stmt s = Rel(input, var);
            if (s.Columns != null || mustWrap(s)) s = Wrap(s, var);
            return s;
        }

        private static bool HasLimitOrGroup(Stmt s)
        {
            return s.Distinct || s.GroupBy != null || s.Limit != null || s.Offset != null;
        }

        /// <summary>A FROM item (text and row symbol) for a join operand.</summary>
        private KeyValuePair<string, Sym> FromItem(Stmt s, string var)
        {
            if (!s.IsPure) s = Wrap(s, var);
            string text = s.Kind == FromKind.Join ? "(" + s.From + ")" : s.From;
            return new KeyValuePair<string, Sym>(text, s.Row);
        }

        private struct Binding : IDisposable
        {
            private readonly Dictionary<string, Sym> _vars;
            private readonly string _name;
            private readonly Sym _old;
            private readonly bool _had;

            public Binding(Dictionary<string, Sym> vars, string name, Sym sym)
            {
                _vars = vars;
                _name = name;
                _had = vars.TryGetValue(name, out _old);
                vars[name] = sym;
            }

            public void Dispose()
            {
                if (_had) _vars[_name] = _old;
                else _vars.Remove(_name);
            }
        }

        private Binding Bind(string name, Sym sym)
        {
            return new Binding(_vars, name, sym);
        }

        /// <summary>Compiles a collection-valued expression into a statement.</summary>
        private Stmt Rel(DbExpression e, string aliasHint)
        {
            switch (e)
            {
                case DbScanExpression scan:
                    {
                        string alias = NewAlias(aliasHint);
                        var es = scan.Target as EntitySet;
                        string definingQuery = es != null ? es.DefiningQuery : null;
                        string source = !string.IsNullOrEmpty(definingQuery) ? "(" + definingQuery + ")" : TableName(scan.Target);
                        var props = scan.Target.ElementType.Members.OfType<EdmProperty>();
                        return new Stmt
                        {
                            From = source + " AS " + Q(alias),
                            Kind = FromKind.Table,
                            Row = new RowSym(props.Select(p => new KeyValuePair<string, Sym>(p.Name, new ScalarSym(Q(alias) + "." + Q(p.Name)))).ToList()),
                        };
                    }
                case DbFilterExpression filter:
                    {
                        Stmt s = Input(filter.Input.Expression, filter.Input.VariableName, HasLimitOrGroup);
                        using (Bind(filter.Input.VariableName, s.Row))
                            s.Where.Add(S(filter.Predicate));
                        return s;
                    }
                case DbProjectExpression project:
                    {
                        Stmt s = Input(project.Input.Expression, project.Input.VariableName, x => x.Distinct || x.GroupBy != null);
                        using (Bind(project.Input.VariableName, s.Row))
                            Project(s, project.Projection);
                        return s;
                    }
                case DbSortExpression sort:
                    {
                        Stmt s = Input(sort.Input.Expression, sort.Input.VariableName, HasLimitOrGroup);
                        using (Bind(sort.Input.VariableName, s.Row))
                            s.OrderBy = sort.SortOrder.Select(SortKey).ToList();
                        return s;
                    }
                case DbSkipExpression skip:
                    {
                        Stmt s = Input(skip.Input.Expression, skip.Input.VariableName, HasLimitOrGroup);
                        using (Bind(skip.Input.VariableName, s.Row))
                            s.OrderBy = skip.SortOrder.Select(SortKey).ToList();
                        s.Offset = S(skip.Count);
                        return s;
                    }
                case DbLimitExpression limit:
                    {
                        Stmt s = Rel(limit.Argument, aliasHint);
                        if (s.Limit != null) s = Wrap(s, "Limit");
                        s.Limit = S(limit.Limit);
                        s.WithTies = limit.WithTies && s.OrderBy.Count > 0;
                        return s;
                    }
                case DbDistinctExpression distinct:
                    {
                        Stmt s = Rel(distinct.Argument, aliasHint);
                        if (s.Distinct || s.Limit != null || s.Offset != null) s = Wrap(s, "Distinct");
                        EnsureColumns(s);
                        s.Distinct = true;
                        s.OrderBy.Clear();
                        return s;
                    }
                case DbGroupByExpression groupBy:
                    return GroupBy(groupBy);
                case DbJoinExpression join:
                    {
                        string kw;
                        switch (join.ExpressionKind)
                        {
                            case DbExpressionKind.InnerJoin: kw = "INNER JOIN"; break;
                            case DbExpressionKind.LeftOuterJoin: kw = "LEFT OUTER JOIN"; break;
                            case DbExpressionKind.FullOuterJoin: kw = "FULL OUTER JOIN"; break;
                            default: throw new NotSupportedException("Ef6Postgres: join kind " + join.ExpressionKind);
                        }
                        var left = FromItem(Rel(join.Left.Expression, join.Left.VariableName), join.Left.VariableName);
                        var right = FromItem(Rel(join.Right.Expression, join.Right.VariableName), join.Right.VariableName);
                        string on;
                        using (Bind(join.Left.VariableName, left.Value))
                        using (Bind(join.Right.VariableName, right.Value))
                            on = S(join.JoinCondition);
                        return new Stmt
                        {
                            From = left.Key + " " + kw + " " + right.Key + " ON " + on,
                            Kind = FromKind.Join,
                            Row = new RowSym(new List<KeyValuePair<string, Sym>>
                            {
                                new KeyValuePair<string, Sym>(join.Left.VariableName, left.Value),
                                new KeyValuePair<string, Sym>(join.Right.VariableName, right.Value),
                            }),
                        };
                    }
                case DbCrossJoinExpression cross:
                    {
                        var parts = new List<string>();
                        var fields = new List<KeyValuePair<string, Sym>>();
                        foreach (DbExpressionBinding b in cross.Inputs)
                        {
                            var item = FromItem(Rel(b.Expression, b.VariableName), b.VariableName);
                            parts.Add(item.Key);
                            fields.Add(new KeyValuePair<string, Sym>(b.VariableName, item.Value));
                        }
                        return new Stmt { From = string.Join(" CROSS JOIN ", parts), Kind = FromKind.Join, Row = new RowSym(fields) };
                    }
                case DbApplyExpression apply:
                    {
                        var left = FromItem(Rel(apply.Input.Expression, apply.Input.VariableName), apply.Input.VariableName);
                        string rightText;
                        Sym rightRow;
                        using (Bind(apply.Input.VariableName, left.Value))
                        {
                            Stmt r = Rel(apply.Apply.Expression, apply.Apply.VariableName);
                            if (r.IsPure && r.Kind == FromKind.Table)
                            {
                                rightText = r.From;
                            }
                            else
                            {
                                r = Wrap(r, apply.Apply.VariableName);
                                rightText = "LATERAL " + r.From;
                            }
                            rightRow = r.Row;
                        }
                        string from = apply.ExpressionKind == DbExpressionKind.OuterApply
                            ? left.Key + " LEFT JOIN " + rightText + " ON TRUE"
                            : left.Key + " CROSS JOIN " + rightText;
                        return new Stmt
                        {
                            From = from,
                            Kind = FromKind.Join,
                            Row = new RowSym(new List<KeyValuePair<string, Sym>>
                            {
                                new KeyValuePair<string, Sym>(apply.Input.VariableName, left.Value),
                                new KeyValuePair<string, Sym>(apply.Apply.VariableName, rightRow),
                            }),
                        };
                    }
                case DbNewInstanceExpression list when list.ResultType.EdmType is CollectionType:
                    {
                        // A collection literal, e.g. the single-row table EF puts under Any/All: one SELECT per element.
                        string alias = NewAlias(aliasHint);
                        var rows = new List<string>();
                        Sym shape = null;
                        foreach (DbExpression arg in list.Arguments)
                        {
                            object v = Sc(arg);
                            var cols = new List<KeyValuePair<string, string>>();
                            shape = Flatten(AsSym(v), cols, new HashSet<string>(StringComparer.Ordinal), "X");
                            rows.Add("SELECT " + string.Join(", ", cols.Select(c => c.Key + " AS " + Q(c.Value))));
                        }
                        if (rows.Count == 0)
                        {
                            var props = ElementProperties(list.ResultType);
                            TypeUsage elementType = ((CollectionType)list.ResultType.EdmType).TypeUsage;
                            if (props == null)
                            {
                                rows.Add("SELECT CAST(NULL AS " + PgTypes.CastName(elementType) + ") AS \"X\" WHERE FALSE");
                                shape = new ScalarSym("X");
                            }
                            else
                            {
                                rows.Add("SELECT " + string.Join(", ", props.Select(p => "CAST(NULL AS " + PgTypes.CastName(p.TypeUsage) + ") AS " + Q(p.Name))) + " WHERE FALSE");
                                shape = new RowSym(props.Select(p => new KeyValuePair<string, Sym>(p.Name, new ScalarSym(p.Name))).ToList());
                            }
                        }
                        return new Stmt
                        {
                            From = "(" + string.Join(" UNION ALL ", rows) + ") AS " + Q(alias),
                            Kind = FromKind.Derived,
                            Row = Mirror(shape, alias),
                        };
                    }
                case DbUnionAllExpression union:
                    {
                        Stmt l = Rel(union.Left, "UnionAll");
                        Stmt r = Rel(union.Right, "UnionAll");
                        EnsureColumns(l);
                        EnsureColumns(r);
                        string alias = NewAlias(aliasHint ?? "UnionAll");
                        return new Stmt
                        {
                            From = "((" + l.ToSql() + ") UNION ALL (" + r.ToSql() + ")) AS " + Q(alias),
                            Kind = FromKind.Derived,
                            Row = Mirror(l.Shape, alias),
                        };
                    }
                default:
                    // Set operations other than UNION ALL (Except, Intersect) and the remaining
                    // relational kinds throw here. The Npgsql EF6 provider's SQL generator
                    // translates Except and Intersect to the matching PostgreSQL set operators.
                    throw new NotSupportedException("Ef6Postgres: relational expression " + e.ExpressionKind);
            }
        }

        private void Project(Stmt s, DbExpression projection)
        {
            var cols = new List<KeyValuePair<string, string>>();
            var used = new HashSet<string>(StringComparer.Ordinal);
            if (projection is DbNewInstanceExpression ni && ni.ResultType.EdmType is RowType rt)
            {
                var fields = new List<KeyValuePair<string, Sym>>();
                for (int i = 0; i < ni.Arguments.Count; i++)
                {
                    string name = rt.Properties[i].Name;
                    object v = Sc(ni.Arguments[i]);
                    Sym leaf = AsSym(v);
                    fields.Add(new KeyValuePair<string, Sym>(name, Flatten(leaf, cols, used, name)));
                }
                s.Columns = cols;
                s.Shape = new RowSym(fields);
            }
            else
            {
                object v = Sc(projection);
                Sym leaf = AsSym(v);
                s.Shape = Flatten(leaf, cols, used, "C1");
                s.Columns = cols;
            }
        }

        private string SortKey(DbSortClause k)
        {
            // SQL Server (which the program was written for) puts NULLs first in ascending order.
            string sql = S(k.Expression);
            if (!string.IsNullOrEmpty(k.Collation)) sql += " COLLATE " + Q(k.Collation);
            return sql + (k.Ascending ? " ASC NULLS FIRST" : " DESC NULLS LAST");
        }

        private Stmt GroupBy(DbGroupByExpression e)
        {
            DbGroupExpressionBinding input = e.Input;
            Stmt s = Input(input.Expression, input.VariableName, HasLimitOrGroup);
            s.OrderBy.Clear();
            var props = ((RowType)((CollectionType)e.ResultType.EdmType).TypeUsage.EdmType).Properties;
            var cols = new List<KeyValuePair<string, string>>();
            var fields = new List<KeyValuePair<string, Sym>>();
            var keys = new List<string>();
            int i = 0;
            using (Bind(input.VariableName, s.Row))
            using (Bind(input.GroupVariableName, s.Row))
            {
                foreach (DbExpression key in e.Keys)
                {
                    string sql = S(key);
                    keys.Add(sql);
                    cols.Add(new KeyValuePair<string, string>(sql, props[i].Name));
                    fields.Add(new KeyValuePair<string, Sym>(props[i].Name, new ScalarSym(props[i].Name)));
                    i++;
                }
                foreach (DbAggregate agg in e.Aggregates)
                {
                    cols.Add(new KeyValuePair<string, string>(Aggregate(agg), props[i].Name));
                    fields.Add(new KeyValuePair<string, Sym>(props[i].Name, new ScalarSym(props[i].Name)));
                    i++;
                }
            }
            s.GroupBy = keys;
            s.Columns = cols;
            s.Shape = new RowSym(fields);
            return s;
        }

        private string Aggregate(DbAggregate agg)
        {
            var fa = agg as DbFunctionAggregate;
            if (fa == null) throw new NotSupportedException("Ef6Postgres: aggregate " + agg.GetType().Name);
            string fn;
            switch (fa.Function.Name)
            {
                case "Count": fn = "COUNT"; break;
                case "BigCount": fn = "COUNT"; break;
                case "Max": fn = "MAX"; break;
                case "Min": fn = "MIN"; break;
                case "Sum": fn = "SUM"; break;
                case "Avg": fn = "AVG"; break;
                case "StDev": fn = "STDDEV_SAMP"; break;
                case "StDevP": fn = "STDDEV_POP"; break;
                case "Var": fn = "VAR_SAMP"; break;
                case "VarP": fn = "VAR_POP"; break;
                default: throw new NotSupportedException("Ef6Postgres: aggregate function " + fa.Function.FullName);
            }
            string args = string.Join(", ", fa.Arguments.Select(S));
            if (fa.Arguments.Count == 0) args = "*";
            string call = fn + "(" + (fa.Distinct ? "DISTINCT " : "") + args + ")";
            // COUNT gives int8 and SUM of int4 gives int8 in PostgreSQL: cast to the type EF expects.
            return "CAST(" + call + " AS " + PgTypes.CastName(fa.ResultType) + ")";
        }

        // ------------------------------------------------------------------ scalars

        /// <summary>The symbol for a compiled scalar: SQL text and single-column subqueries become a column.</summary>
        private static Sym AsSym(object v)
        {
            if (v is string str) return new ScalarSym(str);
            if (v is SubquerySym sq && sq.Stmt.Columns.Count == 1) return new ScalarSym("(" + sq.Stmt.ToSql() + ")");
            return (Sym)v;
        }

        /// <summary>A scalar expression as SQL text.</summary>
        private string S(DbExpression e)
        {
            object v = Sc(e);
            if (v is string s) return s;
            if (v is ScalarSym sc) return sc.Sql;
            if (v is SubquerySym sq)
            {
                if (sq.Stmt.Columns.Count == 1) return "(" + sq.Stmt.ToSql() + ")";
                throw new NotSupportedException("Ef6Postgres: row-valued subquery used as a value");
            }
            throw new NotSupportedException("Ef6Postgres: row value used as a scalar (" + e.ExpressionKind + ")");
        }

        /// <summary>A scalar expression: SQL text, or a symbol when it denotes a row.</summary>
        private object Sc(DbExpression e)
        {
            switch (e)
            {
                case DbConstantExpression c:
                    return _constantsAsParameters ? AddParameter(c.Value, c.ResultType) : PgTypes.Literal(c.Value, c.ResultType);
                case DbNullExpression n:
                    return PgTypes.Kind(n.ResultType) != null ? "CAST(NULL AS " + PgTypes.CastName(n.ResultType) + ")" : "NULL";
                case DbParameterReferenceExpression p:
                    return "@" + p.ParameterName;
                case DbVariableReferenceExpression v:
                    {
                        Sym sym;
                        if (!_vars.TryGetValue(v.VariableName, out sym)) throw new InvalidOperationException("Ef6Postgres: unbound variable " + v.VariableName);
                        return sym is ScalarSym sc ? sc.Sql : sym;
                    }
                case DbPropertyExpression prop:
                    return Property(prop);
                case DbComparisonExpression cmp:
                    {
                        string op;
                        switch (cmp.ExpressionKind)
                        {
                            case DbExpressionKind.Equals: op = " = "; break;
                            case DbExpressionKind.NotEquals: op = " <> "; break;
                            case DbExpressionKind.LessThan: op = " < "; break;
                            case DbExpressionKind.LessThanOrEquals: op = " <= "; break;
                            case DbExpressionKind.GreaterThan: op = " > "; break;
                            case DbExpressionKind.GreaterThanOrEquals: op = " >= "; break;
                            default: throw new NotSupportedException("Ef6Postgres: comparison " + cmp.ExpressionKind);
                        }
                        return "(" + S(cmp.Left) + op + S(cmp.Right) + ")";
                    }
                case DbAndExpression and:
                    return "(" + S(and.Left) + " AND " + S(and.Right) + ")";
                case DbOrExpression or:
                    return "(" + S(or.Left) + " OR " + S(or.Right) + ")";
                case DbNotExpression not:
                    return "(NOT " + S(not.Argument) + ")";
                case DbIsNullExpression isNull:
                    return "(" + S(isNull.Argument) + " IS NULL)";
                case DbArithmeticExpression ar:
                    {
                        if (ar.ExpressionKind == DbExpressionKind.UnaryMinus) return "(-" + S(ar.Arguments[0]) + ")";
                        string op;
                        switch (ar.ExpressionKind)
                        {
                            case DbExpressionKind.Plus: op = " + "; break;
                            case DbExpressionKind.Minus: op = " - "; break;
                            case DbExpressionKind.Multiply: op = " * "; break;
                            case DbExpressionKind.Divide: op = " / "; break;
                            case DbExpressionKind.Modulo: op = " % "; break;
                            default: throw new NotSupportedException("Ef6Postgres: arithmetic " + ar.ExpressionKind);
                        }
                        return "(" + S(ar.Arguments[0]) + op + S(ar.Arguments[1]) + ")";
                    }
                case DbCastExpression cast:
                    return "CAST(" + S(cast.Argument) + " AS " + PgTypes.CastName(cast.ResultType) + ")";
                case DbCaseExpression cs:
                    {
                        var sb = new StringBuilder("CASE");
                        for (int i = 0; i < cs.When.Count; i++)
                            sb.Append(" WHEN ").Append(S(cs.When[i])).Append(" THEN ").Append(S(cs.Then[i]));
                        if (cs.Else != null && !(cs.Else is DbNullExpression && PgTypes.Kind(cs.Else.ResultType) == null))
                            sb.Append(" ELSE ").Append(S(cs.Else));
                        return sb.Append(" END").ToString();
                    }
                case DbLikeExpression like:
                    {
                        string sql = "(" + S(like.Argument) + " LIKE " + S(like.Pattern);
                        // Without an escape PostgreSQL would still treat backslash as one: ESCAPE '' turns that off.
                        sql += like.Escape is DbNullExpression ? " ESCAPE ''" : " ESCAPE " + S(like.Escape);
                        return sql + ")";
                    }
                case DbInExpression inExpr:
                    if (inExpr.List.Count == 0) return "FALSE";
                    return "(" + S(inExpr.Item) + " IN (" + string.Join(", ", inExpr.List.Select(S)) + "))";
                case DbFunctionExpression fn:
                    return Function(fn);
                case DbElementExpression el:
                    {
                        Stmt s = Rel(el.Argument, "Element");
                        EnsureColumns(s);
                        return new SubquerySym(s);
                    }
                case DbIsEmptyExpression empty:
                    {
                        Stmt s = Rel(empty.Argument, "IsEmpty");
                        return "(NOT EXISTS (" + s.ToSql(new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("1", "X") }) + "))";
                    }
                case DbNewInstanceExpression ni when ni.ResultType.EdmType is RowType rt:
                    {
                        var fields = new List<KeyValuePair<string, Sym>>();
                        for (int i = 0; i < ni.Arguments.Count; i++)
                        {
                            object v = Sc(ni.Arguments[i]);
                            fields.Add(new KeyValuePair<string, Sym>(rt.Properties[i].Name, AsSym(v)));
                        }
                        return new RowSym(fields);
                    }
                default:
                    throw new NotSupportedException("Ef6Postgres: expression " + e.ExpressionKind);
            }
        }

        private object Property(DbPropertyExpression prop)
        {
            string name = prop.Property.Name;
            object inst = Sc(prop.Instance);
            Sym field;
            if (inst is RowSym row)
            {
                field = row.Get(name);
            }
            else if (inst is SubquerySym sq)
            {
                var shape = (RowSym)sq.Stmt.Shape;
                Sym leaf = shape.Get(name);
                if (!(leaf is ScalarSym ls)) throw new NotSupportedException("Ef6Postgres: row-valued property of a subquery");
                var col = sq.Stmt.Columns.First(c => c.Value == ls.Sql);
                return "(" + sq.Stmt.ToSql(new List<KeyValuePair<string, string>> { col }) + ")";
            }
            else
            {
                throw new NotSupportedException("Ef6Postgres: property " + name + " of a non-row value");
            }
            return field is ScalarSym sc ? sc.Sql : field;
        }

        // ------------------------------------------------------------------ functions

        private string Function(DbFunctionExpression fn)
        {
            EdmFunction f = fn.Function;
            IList<DbExpression> a = fn.Arguments;
            if (f.NamespaceName != "Edm")
            {
                // A store function: call it by its store name.
                string name = f.StoreFunctionNameAttribute ?? f.Name;
                string full = f.BuiltInAttribute ? name : (string.IsNullOrEmpty(f.Schema) ? Q(name) : Q(f.Schema) + "." + Q(name));
                if (f.NiladicFunctionAttribute) return full;
                return full + "(" + string.Join(", ", a.Select(S)) + ")";
            }
            string t = PgTypes.Kind(fn.ResultType) != null ? PgTypes.CastName(fn.ResultType) : null;
            switch (f.Name)
            {
                case "Contains":
                    return Like(a[0], a[1], true, true) ?? "(strpos(" + S(a[0]) + ", " + S(a[1]) + ") > 0)";
                case "StartsWith":
                    return Like(a[0], a[1], false, true) ?? "starts_with(" + S(a[0]) + ", " + S(a[1]) + ")";
                case "EndsWith":
                    return Like(a[0], a[1], true, false) ?? "(right(" + S(a[0]) + ", char_length(" + S(a[1]) + ")) = " + S(a[1]) + ")";
                case "IndexOf":
                    // Edm.IndexOf(target, source) is the 1-based position of target in source, 0 when absent.
                    return "CAST(strpos(" + S(a[1]) + ", " + S(a[0]) + ") AS int4)";
                case "Length": return "CAST(char_length(" + S(a[0]) + ") AS int4)";
                case "Trim": return "btrim(" + S(a[0]) + ")";
                case "LTrim": return "ltrim(" + S(a[0]) + ")";
                case "RTrim": return "rtrim(" + S(a[0]) + ")";
                case "ToUpper": return "upper(" + S(a[0]) + ")";
                case "ToLower": return "lower(" + S(a[0]) + ")";
                case "Concat": return "(" + S(a[0]) + " || " + S(a[1]) + ")";
                case "Substring": return "substr(" + S(a[0]) + ", " + S(a[1]) + ", " + S(a[2]) + ")";
                case "Left": return "left(" + S(a[0]) + ", " + S(a[1]) + ")";
                case "Right": return "right(" + S(a[0]) + ", " + S(a[1]) + ")";
                case "Replace": return "replace(" + S(a[0]) + ", " + S(a[1]) + ", " + S(a[2]) + ")";
                case "Reverse": return "reverse(" + S(a[0]) + ")";
                case "Year": return DatePart("year", a[0]);
                case "Month": return DatePart("month", a[0]);
                case "Day": return DatePart("day", a[0]);
                case "Hour": return DatePart("hour", a[0]);
                case "Minute": return DatePart("minute", a[0]);
                case "Second": return "CAST(floor(date_part('second', " + S(a[0]) + ")) AS int4)";
                case "Millisecond": return "(CAST(floor(date_part('milliseconds', " + S(a[0]) + ")) AS int4) % 1000)";
                case "CurrentDateTime": return "LOCALTIMESTAMP";
                case "CurrentUtcDateTime": return "CAST(timezone('UTC', now()) AS timestamp)";
                case "TruncateTime": return "date_trunc('day', " + S(a[0]) + ")";
                case "AddYears": return AddInterval(a, "years");
                case "AddMonths": return AddInterval(a, "months");
                case "AddDays": return AddInterval(a, "days");
                case "AddHours": return AddInterval(a, "hours");
                case "AddMinutes": return AddInterval(a, "mins");
                case "AddSeconds": return AddInterval(a, "secs");
                case "Abs": return "abs(" + S(a[0]) + ")";
                case "Floor": return "floor(" + S(a[0]) + ")";
                case "Ceiling": return "ceil(" + S(a[0]) + ")";
                case "Round":
                    return a.Count == 1 ? "round(" + S(a[0]) + ")" : "CAST(round(CAST(" + S(a[0]) + " AS numeric), " + S(a[1]) + ") AS " + t + ")";
                case "Truncate":
                    return "CAST(trunc(CAST(" + S(a[0]) + " AS numeric), " + S(a[1]) + ") AS " + t + ")";
                case "Power": return "CAST(power(" + S(a[0]) + ", " + S(a[1]) + ") AS " + t + ")";
                case "NewGuid": return "gen_random_uuid()";
                default:
                    throw new NotSupportedException("Ef6Postgres: canonical function " + f.FullName);
            }
        }

        private string DatePart(string part, DbExpression arg)
        {
            return "CAST(date_part('" + part + "', " + S(arg) + ") AS int4)";
        }

        private string AddInterval(IList<DbExpression> a, string unit)
        {
            return "(" + S(a[0]) + " + make_interval(" + unit + " => " + S(a[1]) + "))";
        }

        /// <summary>Contains/StartsWith/EndsWith against a constant become LIKE with an escaped pattern; null otherwise.</summary>
        private string Like(DbExpression source, DbExpression pattern, bool anyStart, bool anyEnd)
        {
            var c = pattern as DbConstantExpression;
            if (c == null || !(c.Value is string text)) return null;
            string p = (anyStart ? "%" : "") + PgTypes.EscapeLike(text) + (anyEnd ? "%" : "");
            return "(" + S(source) + " LIKE " + PgTypes.StringLiteral(p) + " ESCAPE '\\')";
        }
    }
}
