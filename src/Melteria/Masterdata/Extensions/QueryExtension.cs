/*
 * Adds ordering and paging to queryables. ApplySorting applies a Dynamic LINQ sort string when one
 * is given, and otherwise orders newest first by creation time. ApplyPaging pages only when a skip
 * count is supplied.
 */
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using Volo.Abp;
using Volo.Abp.Auditing;

namespace Melteria.Masterdata.Extensions;

public static class QueryExtension
{
    public static IQueryable<T> ApplySorting<T>(this IQueryable<T> query, string sorting)
    {
        if (!sorting.IsNullOrWhiteSpace())
        {
            return query.OrderBy(sorting);
        }

        var paramExp = Expression.Parameter(typeof(T), "e");
        // This builds e => ((IHasCreationTime)e).CreationTime for any T, so the default order
        // depends on the elements implementing that interface.
        Expression bodyExp = Expression.Property(Expression.Convert(paramExp, typeof(IHasCreationTime)), nameof(IHasCreationTime.CreationTime));
        var orderByExpression = Expression.Lambda<Func<T, DateTime>>(bodyExp, paramExp);

        return query.OrderByDescending(orderByExpression);
    }

     public static IQueryable<T> ApplyPaging<T>(this IQueryable<T> query, int? Skip, int? Take = 10)
    {
        if(Skip.HasValue)
        {
            // A null Take still falls back to 10, so Skip 20 with Take null returns items 21 to
            // 30.
            return query.Skip(Skip.Value).Take(Take ?? 10);
        }
        
        return query;
    }
}
