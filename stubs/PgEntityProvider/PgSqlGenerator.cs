// Stand-in (stubs/): writes PostgreSQL SQL for the command trees that Entity Framework 4 hands the
// small provider in stubs/PgEntityProvider: queries built of scan, filter, sort, limit and project
// (one table, so every variable stands for the same row), inserts and updates. Constants become parameters.
using System;
using System.Collections.Generic;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.Linq;
using Npgsql;

namespace PgEntityProvider
{
    internal sealed class PgSqlGenerator
    {
        static readonly Dictionary<DbExpressionKind, string> Comparisons = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.Equals, "=" }, { DbExpressionKind.NotEquals, "<>" },
            { DbExpressionKind.LessThan, "<" }, { DbExpressionKind.LessThanOrEquals, "<=" },
            { DbExpressionKind.GreaterThan, ">" }, { DbExpressionKind.GreaterThanOrEquals, ">=" },
        };

        readonly NpgsqlCommand command;
        string columns = "*", from, where, orderBy, limit;

        internal PgSqlGenerator(NpgsqlCommand command)
        {
            this.command = command;
        }

        internal string Generate(DbCommandTree tree)
        {
            var query = tree as DbQueryCommandTree;
            if (query != null)
            {
                Relation(query.Query);
                return "SELECT " + columns + " FROM " + from
                    + (where == null ? "" : " WHERE " + where)
                    + (orderBy == null ? "" : " ORDER BY " + orderBy)
                    + (limit == null ? "" : " LIMIT " + limit);
            }
            var update = tree as DbUpdateCommandTree;
            if (update != null && update.Returning == null)
            {
                return "UPDATE " + Table(update.Target.Expression)
                    + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Scalar(c.Property) + " = " + Scalar(c.Value)))
                    + " WHERE " + Scalar(update.Predicate);
            }
            var insert = tree as DbInsertCommandTree;
            if (insert == null || insert.Returning != null)
            {
                // Delete trees, function trees, and updates or inserts with a Returning clause for
                // server-generated values all end here and throw, whereas an EF provider is
                // expected to turn them into SQL.
                throw new NotSupportedException(tree.GetType().Name);
            }
            var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
            return "INSERT INTO " + Table(insert.Target.Expression)
                + " (" + string.Join(", ", clauses.Select(c => Scalar(c.Property))) + ")"
                + " VALUES (" + string.Join(", ", clauses.Select(c => Scalar(c.Value))) + ")";
        }

        void Relation(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    from = Table(e);
                    break;
                case DbExpressionKind.Filter:
                    var filter = (DbFilterExpression)e;
                    Relation(filter.Input.Expression);
                    where = Scalar(filter.Predicate);
                    break;
                case DbExpressionKind.Sort:
                    var sort = (DbSortExpression)e;
                    Relation(sort.Input.Expression);
                    orderBy = string.Join(", ", sort.SortOrder.Select(c => Scalar(c.Expression) + (c.Ascending ? " ASC" : " DESC")));
                    break;
                case DbExpressionKind.Limit:
                    var limitExpression = (DbLimitExpression)e;
                    Relation(limitExpression.Argument);
                    limit = Scalar(limitExpression.Limit);
                    break;
                case DbExpressionKind.Project:
                    var project = (DbProjectExpression)e;
                    Relation(project.Input.Expression);
                    var row = (DbNewInstanceExpression)project.Projection;
                    var names = ((RowType)row.ResultType.EdmType).Properties;
                    columns = string.Join(", ", row.Arguments.Select((a, i) => Scalar(a) + " AS " + Quote(names[i].Name)));
                    break;
                // Joins, groupings, distinct, set operations and any other relational kind throw
                // NotSupportedException instead of becoming SQL.
                default:
                    throw new NotSupportedException(e.ExpressionKind.ToString());
            }
        }

        string Scalar(DbExpression e)
        {
            string op;
            if (Comparisons.TryGetValue(e.ExpressionKind, out op))
            {
                var comparison = (DbComparisonExpression)e;
                return "(" + Scalar(comparison.Left) + " " + op + " " + Scalar(comparison.Right) + ")";
            }
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Property:
                    var property = (DbPropertyExpression)e;
                    if (property.Instance.ExpressionKind != DbExpressionKind.VariableReference)
                    {
                        throw new NotSupportedException(property.Instance.ExpressionKind.ToString());
                    }
                    return Quote(property.Property.Name);
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Constant:
                    var name = "p" + command.Parameters.Count;
                    command.Parameters.Add(new NpgsqlParameter
                    {
                        ParameterName = name,
                        DbType = PgProviderServices.DbTypeOf(e.ResultType),
                        Value = ((DbConstantExpression)e).Value,
                    });
                    return "@" + name;
                case DbExpressionKind.Null:
                    return "NULL";
                // And, Or, Not, arithmetic, casts, function calls and any other scalar kind not
                // matched above throw NotSupportedException rather than being translated.
                default:
                    throw new NotSupportedException(e.ExpressionKind.ToString());
            }
        }

        static string Table(DbExpression scan)
        {
            EntitySetBase set = ((DbScanExpression)scan).Target;
            MetadataProperty table;
            set.MetadataProperties.TryGetValue("Table", false, out table);
            return Quote(table != null && table.Value != null ? (string)table.Value : set.Name);
        }

        static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
