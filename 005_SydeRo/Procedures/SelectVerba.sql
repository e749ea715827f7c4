CREATE PROCEDURE [dbo].[SelectVerba]
    @IdUsuario INT,
    @IdEmpresa INT
AS
BEGIN
    -- The company's active allowances of the user and of the users under it, by name: one row per
    -- monthly allowance of the current month (type, value, the user's month total) and per daily
    -- allowance of today (type, value, the user's day total), each with the user's current role
    -- type; nothing is committed yet (VerbaComprometida 0). The monthly rows of a user come first.
    SELECT X.IdUsuario, U.Nome AS Usuario, ISNULL(CA.IdTipoCargo, 0) AS IdTipoCargo,
           X.IdTipoVerba, X.TipoVerba, X.VerbaTotal, X.Verba, X.IdTipoVerbaDiaria, X.TipoVerbaDiaria,
           X.VerbaDiariaTotal, X.VerbaDiaria, 0 AS VerbaComprometida, X.IdVerba, X.IdVerbaDiaria
    FROM (SELECT V.IdUsuario, V.IdTipoVerba, TV.Nome AS TipoVerba,
                 (SELECT SUM(T.Valor) FROM [dbo].[Verba] T WHERE T.IdUsuario = V.IdUsuario AND T.IdEmpresa = V.IdEmpresa
                    AND T.Mes = V.Mes AND T.Ano = V.Ano AND T.Ativo = 1) AS VerbaTotal,
                 V.Valor AS Verba, NULL AS IdTipoVerbaDiaria, NULL AS TipoVerbaDiaria, 0 AS VerbaDiariaTotal, 0 AS VerbaDiaria,
                 V.Id AS IdVerba, 0 AS IdVerbaDiaria
          FROM [dbo].[Verba] V
          LEFT JOIN [dbo].[Valor] TV ON TV.Id = V.IdTipoVerba
          WHERE V.IdEmpresa = @IdEmpresa AND V.Ativo = 1 AND V.Mes = MONTH(GETDATE()) AND V.Ano = YEAR(GETDATE())
          UNION ALL
          SELECT D.IdUsuario, NULL, NULL, 0, 0, D.IdTipoVerba, TD.Nome,
                 (SELECT SUM(T.Valor) FROM [dbo].[VerbaDiaria] T WHERE T.IdUsuario = D.IdUsuario AND T.IdEmpresa = D.IdEmpresa
                    AND CAST(T.DataReferencia AS DATE) = CAST(D.DataReferencia AS DATE) AND T.Ativo = 1),
                 D.Valor, 0, D.Id
          FROM [dbo].[VerbaDiaria] D
          LEFT JOIN [dbo].[Valor] TD ON TD.Id = D.IdTipoVerba
          WHERE D.IdEmpresa = @IdEmpresa AND D.Ativo = 1 AND CAST(D.DataReferencia AS DATE) = CAST(GETDATE() AS DATE)) X
    INNER JOIN [dbo].[Usuario] U ON U.Id = X.IdUsuario
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CA ON CA.Id = UC.IdCargo
    WHERE U.Id = @IdUsuario
       OR U.Id IN (SELECT H.IdUsuario FROM [dbo].[UsuarioHierarquia] H
                   WHERE H.IdSuperior = @IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL)
    ORDER BY U.Nome, X.IdVerbaDiaria, X.IdVerba
END
