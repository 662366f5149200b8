/*
 * Pins down the behaviour of TSqlRewriter, which turns T-SQL text into PostgreSQL text. Each test
 * has one expected output string, and the tests are grouped in nested classes by kind of rule:
 * names, literals, paging, APPLY, conversions, dates, commands and identity retrieval. Every test
 * passes a literal through R and compares the whole result. The spacing left behind by a removed
 * token is therefore part of the contract, as in the double space where TOP used to stand. Only
 * TiposDeclaradosSaoTraduzidos skips Rewrite and calls MapType directly.
 */
using SqlServerStandIn;
using Xunit;

namespace Tests.SqlServerStandIn
{
    /// <summary>One test per rule of the T-SQL -> PostgreSQL rewriter, grouped by kind of rule.</summary>
    public class TSqlRewriterTests
    {
        /// <summary>
        /// R only forwards to the static Rewrite, so no state is carried between tests and they can
        /// run in any order.
        /// </summary>
        private static string R(string sql) => TSqlRewriter.Rewrite(sql);

        public class Nomes
        {
            /// <summary>
            /// Quoted names are case-sensitive in PostgreSQL, so the lower case written here must
            /// match the case of the schema's names; schema, table and alias are all converted.
            /// </summary>
            [Fact] public void ColchetesViramNomesEntreAspasEmMinusculas() =>
                Assert.Equal("SELECT \"extent1\".\"id\" FROM \"dbo\".\"anexo\" AS \"extent1\"", R("SELECT [Extent1].[Id] FROM [dbo].[Anexo] AS [Extent1]"));

            /// <summary>
            /// Order and User are reserved in PostgreSQL, and the double quotes keep them usable as
            /// column names.
            /// </summary>
            [Fact] public void PalavraReservadaEntreColchetesFicaEntreAspas() =>
                Assert.Equal("SELECT \"order\", \"user\" FROM \"dbo\".\"menu\"", R("SELECT [Order], [User] FROM [dbo].[Menu]"));

            /// <summary>
            /// Unbracketed names pass through untouched, because PostgreSQL already folds unquoted
            /// names to lower case.
            /// </summary>
            [Fact] public void NomeNaoDelimitadoFicaComoEsta() =>
                Assert.Equal("UPDATE Associado SET Celular = @p0 WHERE ContaCorrente = @p1", R("UPDATE Associado SET Celular = @p0 WHERE ContaCorrente = @p1"));

            /// <summary>
            /// The single quotes inside the brackets belong to the name, not to a literal:
            /// ['EMPTY'] becomes "'empty'".
            /// </summary>
            [Fact] public void AliasComAspasSimplesEntreColchetes() =>
                Assert.Equal("select count(1) as \"'empty'\" from \"dbo\".\"anexo\"", R("select count(1) as ['EMPTY'] from [dbo].[Anexo]"));
        }

        public class Literais
        {
            /// <summary>
            /// The N prefix goes from both the compared literal and the ESCAPE literal, while the
            /// doubled quotes inside stay doubled.
            /// </summary>
            [Fact] public void PrefixoNDoTextoSai() =>
                Assert.Equal("WHERE \"x\" = 'São ''Paulo''' ESCAPE '~'", R("WHERE [x] = N'São ''Paulo''' ESCAPE N'~'"));

            /// <summary>
            /// Only the outer N goes; brackets, TOP and the inner N'' inside the literal stay, so
            /// the rewriter must skip string contents while scanning.
            /// </summary>
            [Fact] public void ConteudoDoTextoNaoEReescrito() =>
                Assert.Equal("SELECT '[A] TOP (1) N''b'''", R("SELECT N'[A] TOP (1) N''b'''"));
        }

        public class Paginacao
        {
            /// <summary>
            /// TOP (1) is removed after SELECT, leaving two spaces, and comes back as LIMIT (1)
            /// after ORDER BY at the end of the statement, keeping its parentheses.
            /// </summary>
            [Fact] public void TopViraLimitNoFimDaConsulta() =>
                Assert.Equal("SELECT  \"c\".\"id\" FROM \"dbo\".\"t\" AS \"c\" ORDER BY \"c\".\"id\" ASC LIMIT (1)", R("SELECT TOP (1) [c].[Id] FROM [dbo].[T] AS [c] ORDER BY [c].[Id] ASC"));

            /// <summary>
            /// DISTINCT stays in front, and a TOP without parentheses gives a bare LIMIT 10.
            /// </summary>
            [Fact] public void TopSemParentesesEDistinct() =>
                Assert.Equal("SELECT DISTINCT  \"a\" FROM \"t\" LIMIT 10", R("SELECT DISTINCT TOP 10 [a] FROM [t]"));

            /// <summary>
            /// The LIMIT stays at the query level where TOP stood: it goes before the subquery's
            /// closing parenthesis, not after the outer WHERE.
            /// </summary>
            [Fact] public void TopNaSubconsultaFicaNaSubconsulta() =>
                Assert.Equal("SELECT * FROM (SELECT  \"a\" FROM \"t\" LIMIT (@p0)) AS \"x\" WHERE \"x\".\"a\" > 1", R("SELECT * FROM (SELECT TOP (@p0) [a] FROM [t]) AS [x] WHERE [x].[a] > 1"));

            /// <summary>
            /// PostgreSQL also accepts OFFSET ... ROWS FETCH NEXT ... ROWS ONLY, so only the names
            /// change.
            /// </summary>
            [Fact] public void OffsetFetchPassaComoEsta() =>
                Assert.Equal("SELECT \"a\" FROM \"t\" ORDER BY \"a\" OFFSET @p__linq__0 ROWS FETCH NEXT @p__linq__1 ROWS ONLY", R("SELECT [a] FROM [t] ORDER BY [a] OFFSET @p__linq__0 ROWS FETCH NEXT @p__linq__1 ROWS ONLY"));
        }

        public class Apply
        {
            /// <summary>
            /// OUTER APPLY becomes LEFT JOIN LATERAL, with ON TRUE added after the subquery's alias
            /// and before the outer WHERE; the inner TOP turns into a LIMIT inside the parentheses.
            /// </summary>
            [Fact] public void OuterApplyViraLeftJoinLateral() =>
                Assert.Equal("SELECT * FROM \"t\" AS \"a\" LEFT JOIN LATERAL (SELECT  \"b\".\"x\" FROM \"u\" AS \"b\" WHERE \"b\".\"ida\" = \"a\".\"id\" LIMIT (1)) AS \"limit1\" ON TRUE WHERE 1 = 1",
                    R("SELECT * FROM [t] AS [a] OUTER APPLY (SELECT TOP (1) [b].[x] FROM [u] AS [b] WHERE [b].[IdA] = [a].[Id]) AS [Limit1] WHERE 1 = 1"));

            /// <summary>
            /// CROSS APPLY becomes JOIN LATERAL ... ON TRUE, because a PostgreSQL JOIN needs a join
            /// condition.
            /// </summary>
            [Fact] public void CrossApplyViraJoinLateral() =>
                Assert.Equal("SELECT * FROM \"t\" AS \"a\" JOIN LATERAL (SELECT \"x\" FROM \"u\") AS \"b\" ON TRUE", R("SELECT * FROM [t] AS [a] CROSS APPLY (SELECT [x] FROM [u]) AS [b]"));

            /// <summary>
            /// An explicit LEFT OUTER JOIN must not be taken for an APPLY and stays as written.
            /// </summary>
            [Fact] public void LeftOuterJoinFicaComoEsta() =>
                Assert.Equal("SELECT * FROM \"t\" LEFT OUTER JOIN \"u\" ON 1 = 1", R("SELECT * FROM [t] LEFT OUTER JOIN [u] ON 1 = 1"));
        }

        public class Conversoes
        {
            /// <summary>
            /// CONVERT(type, expr) swaps its arguments into CAST(expr AS type) and maps the type:
            /// Int to integer, NVarChar(MAX) to citext.
            /// </summary>
            [Fact] public void ConvertViraCast() =>
                Assert.Equal("SELECT CAST(\"t0\".\"id\" AS integer), CAST(\"t0\".\"n\" AS citext)", R("SELECT CONVERT(Int,[t0].[Id]), CONVERT(NVarChar(MAX),[t0].[N])"));

            /// <summary>
            /// With style 102 the inner date-to-text CONVERT becomes to_char with 'YYYY.MM.DD'. The
            /// outer convert to datetime2 with the same style becomes a plain CAST to timestamp
            /// around it.
            /// </summary>
            [Fact] public void ConvertComEstiloDeDataViraToChar() =>
                Assert.Equal("CAST(to_char(\"e\".\"d\", 'YYYY.MM.DD') AS timestamp)", R("convert (datetime2, convert(varchar(255), [e].[D], 102) ,  102)"));

            /// <summary>
            /// Style 103 reads the text day first, through to_timestamp with 'DD/MM/YYYY', so
            /// '10/03/2024' means 10 March.
            /// </summary>
            [Fact] public void ConvertDeTextoComDiaPrimeiroViraToTimestamp() =>
                Assert.Equal("CAST(to_timestamp('10/03/2024', 'DD/MM/YYYY') AS timestamp)", R("CONVERT(datetime, '10/03/2024', 103)"));

            /// <summary>
            /// With style 121 the literal is already in a form PostgreSQL reads, so it only gets
            /// wrapped in CAST(... AS timestamp).
            /// </summary>
            [Fact] public void DataLiteralDoEfViraCast() =>
                Assert.Equal("\"d\" > CAST('2024-03-10 00:00:00.0000000' AS timestamp)", R("[D] > convert(datetime2, '2024-03-10 00:00:00.0000000', 121)"));

            /// <summary>
            /// bit maps to smallint. The lower-case cast keyword keeps its case, while AS is
            /// written in upper case.
            /// </summary>
            [Fact] public void CastComoBitViraSmallint() =>
                Assert.Equal("CASE WHEN 1 = 1 THEN cast(1 AS smallint) ELSE cast(0 AS smallint) END", R("CASE WHEN 1 = 1 THEN cast(1 as bit) ELSE cast(0 as bit) END"));

            /// <summary>
            /// CAST uses the same type mapping as CONVERT, and the N prefix of the LIKE pattern is
            /// also dropped.
            /// </summary>
            [Fact] public void CastComoNvarcharMaxViraCitext() =>
                Assert.Equal("CAST( \"e\".\"id\" AS citext) LIKE '%1%'", R("CAST( [e].[Id] AS nvarchar(max)) LIKE N'%1%'"));

            /// <summary>
            /// datetime2 maps to timestamp, and the SysDateTime() call inside is left as written.
            /// </summary>
            [Fact] public void CastComoDatetime2ViraTimestamp() =>
                Assert.Equal("CAST( SysDateTime() AS timestamp)", R("CAST( SysDateTime() AS datetime2)"));

            /// <summary>
            /// MapType is called directly here: it maps uniqueidentifier to uuid, float to double
            /// precision and varbinary(max) to bytea, and passes decimal(18,2) through with its
            /// precision.
            /// </summary>
            [Fact] public void TiposDeclaradosSaoTraduzidos()
            {
                Assert.Equal("uuid", TSqlRewriter.MapType("uniqueidentifier"));
                Assert.Equal("decimal(18,2)", TSqlRewriter.MapType("decimal(18,2)"));
                Assert.Equal("double precision", TSqlRewriter.MapType("float"));
                Assert.Equal("bytea", TSqlRewriter.MapType("varbinary(max)"));
            }
        }

        public class Datas
        {
            /// <summary>
            /// The date part becomes a quoted, lower-cased literal, and the space between the
            /// function name and its parenthesis goes.
            /// </summary>
            [Fact] public void DateAddRecebeAUnidadeComoTexto() =>
                Assert.Equal("dateadd('day', @p0, \"e\".\"d\")", R("DATEADD (day, @p0, [e].[D])"));

            /// <summary>
            /// Day becomes 'day', and the rest of the spacing inside the call is kept.
            /// </summary>
            [Fact] public void DateDiffRecebeAUnidadeComoTexto() =>
                Assert.Equal("datediff('day',\"a\", \"b\")", R("DATEDIFF(Day,[a], [b])"));

            /// <summary>
            /// An abbreviation such as yyyy is quoted as it is, not expanded to a full name.
            /// </summary>
            [Fact] public void DatePartRecebeAUnidadeComoTexto() =>
                Assert.Equal("datepart('yyyy',  \"e\".\"d\")", R("DATEPART (yyyy,  [e].[D])"));

            /// <summary>
            /// Both nested DATEADD calls and both CONVERT(BigInt, ...) are rewritten. Here 86400000
            /// is the number of milliseconds in a day, splitting the value into whole days and a
            /// remainder in milliseconds.
            /// </summary>
            [Fact] public void DateAddAninhadoDoLinqToSql() =>
                Assert.Equal("dateadd('ms',(CAST(@p0 AS bigint)) % 86400000, dateadd('day',(CAST(@p0 AS bigint)) / 86400000, \"t0\".\"d\"))",
                    R("DATEADD(ms,(CONVERT(BigInt,@p0)) % 86400000, DATEADD(day,(CONVERT(BigInt,@p0)) / 86400000, [t0].[D]))"));
        }

        public class Comandos
        {
            /// <summary>
            /// T-SQL allows INSERT without INTO and PostgreSQL does not, so INTO is added.
            /// </summary>
            [Fact] public void InsertSemIntoGanhaInto() =>
                Assert.Equal("INSERT INTO \"dbo\".\"t\"(\"a\") VALUES (@0)", R("INSERT [dbo].[T]([A]) VALUES (@0)"));

            /// <summary>
            /// DELETE gains FROM in the same way, and the CRLF inside the statement is kept.
            /// </summary>
            [Fact] public void DeleteSemFromGanhaFrom() =>
                Assert.Equal("DELETE FROM \"dbo\".\"t\"\r\nWHERE (\"id\" = @0)", R("DELETE [dbo].[T]\r\nWHERE ([Id] = @0)"));

            /// <summary>
            /// Statements that already hold INTO or FROM must not get a second one.
            /// </summary>
            [Fact] public void InsertIntoEDeleteFromFicamComoEstao() =>
                Assert.Equal("INSERT INTO CienteDoRepositorio (IdUsuario) VALUES (@p0); DELETE FROM \"t\"", R("INSERT INTO CienteDoRepositorio (IdUsuario) VALUES (@p0); DELETE FROM [t]"));

            /// <summary>
            /// RESTART IDENTITY is added so the table's sequences restart, as SQL Server's TRUNCATE
            /// resets the identity.
            /// </summary>
            [Fact] public void TruncateReiniciaAIdentidade() =>
                Assert.Equal("TRUNCATE TABLE Comprometimento RESTART IDENTITY", R("TRUNCATE TABLE Comprometimento"));

            /// <summary>
            /// ISNULL becomes COALESCE, NEWID() becomes gen_random_uuid() and COUNT_BIG(*) becomes
            /// COUNT(*).
            /// </summary>
            [Fact] public void FuncoesDoSqlServerComOutroNome() =>
                Assert.Equal("SELECT COALESCE(\"a\", 0), gen_random_uuid(), COUNT(*)", R("SELECT ISNULL([a], 0), NEWID(), COUNT_BIG(*)"));
        }

        public class Identidade
        {
            [Fact] public void InsertDoEfComScopeIdentityViraReturning() =>
                Assert.Equal("INSERT INTO \"dbo\".\"anexo\"(\"nome\")\r\nVALUES (@0) RETURNING \"id\"",
                    R("INSERT [dbo].[Anexo]([Nome])\r\nVALUES (@0)\r\nSELECT [Id]\r\nFROM [dbo].[Anexo]\r\nWHERE @@ROWCOUNT > 0 AND [Id] = scope_identity()"));

            /// <summary>
            /// For an UPDATE, the follow-up SELECT of a column filtered by the key parameter
            /// becomes RETURNING "versao" on the UPDATE itself.
            /// </summary>
            [Fact] public void UpdateDoEfComColunaCalculadaViraReturning() =>
                Assert.Equal("UPDATE \"dbo\".\"t\"\r\nSET \"a\" = @0\r\nWHERE (\"id\" = @1) RETURNING \"versao\"",
                    R("UPDATE [dbo].[T]\r\nSET [A] = @0\r\nWHERE ([Id] = @1)\r\nSELECT [Versao]\r\nFROM [dbo].[T]\r\nWHERE @@ROWCOUNT > 0 AND [Id] = @1"));

            /// <summary>
            /// The DECLARE of a table variable, the OUTPUT ... INTO clause and the join back to the
            /// table all go. What is left is the plain INSERT with RETURNING "id", and the removed
            /// CRLFs become single spaces.
            /// </summary>
            [Fact] public void InsertDoEfComChaveGuidViraReturning() =>
                Assert.Equal("INSERT INTO \"dbo\".\"t\"(\"a\") VALUES (@0) RETURNING \"id\"",
                    R("DECLARE @generated_keys table([Id] uniqueidentifier)\r\nINSERT [dbo].[T]([A])\r\nOUTPUT inserted.[Id] INTO @generated_keys\r\nVALUES (@0)\r\nSELECT t.[Id]\r\nFROM @generated_keys AS g JOIN [dbo].[T] AS t ON g.[Id] = t.[Id]\r\nWHERE @@ROWCOUNT > 0"));

            /// <summary>
            /// SELECT CONVERT(Int, SCOPE_IDENTITY()) AS [value] becomes RETURNING CAST(lastval() AS
            /// integer) AS "value". lastval() returns the value most recently taken from a sequence
            /// in the session.
            /// </summary>
            [Fact] public void InsertDoLinqToSqlComScopeIdentityViraReturning() =>
                Assert.Equal("INSERT INTO \"dbo\".\"anexo\"(\"nome\")\r\nVALUES (@p0) RETURNING CAST(lastval() AS integer) AS \"value\"",
                    R("INSERT INTO [dbo].[Anexo]([Nome])\r\nVALUES (@p0)\r\n\r\nSELECT CONVERT(Int,SCOPE_IDENTITY()) AS [value]"));

            /// <summary>
            /// Several columns selected by the new key become a RETURNING list without the t0
            /// alias.
            /// </summary>
            [Fact] public void InsertDoLinqToSqlComColunasSincronizadasViraReturning() =>
                Assert.Equal("INSERT INTO \"dbo\".\"t\"(\"a\")\r\nVALUES (@p0) RETURNING \"id\", \"data\"",
                    R("INSERT INTO [dbo].[T]([A])\r\nVALUES (@p0)\r\n\r\nSELECT [t0].[Id], [t0].[Data]\r\nFROM [dbo].[T] AS [t0]\r\nWHERE [t0].[Id] = (SCOPE_IDENTITY())"));
        }
    }
}
