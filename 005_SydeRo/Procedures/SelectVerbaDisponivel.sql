CREATE PROCEDURE [dbo].[SelectVerbaDisponivel]
    @IdUsuario INT,
    @IdEmpresa INT
AS
BEGIN
    -- Per budget type, the user's budget still to share this month: the user's active monthly
    -- budgets of the company less the monthly and daily budgets given this month to the user's
    -- current subordinates; with the user's current role type.
    SELECT V.Id AS IdTipoVerba, V.Nome AS TipoVerba, C.IdTipoCargo,
           ISNULL((SELECT SUM(B.Valor) FROM [dbo].[Verba] B
                   WHERE B.IdUsuario = @IdUsuario AND B.IdEmpresa = @IdEmpresa AND B.IdTipoVerba = V.Id AND B.Ativo = 1
                     AND B.Mes = MONTH(GETDATE()) AND B.Ano = YEAR(GETDATE())), 0)
         - ISNULL((SELECT SUM(B.Valor) FROM [dbo].[Verba] B
                   INNER JOIN [dbo].[UsuarioHierarquia] H ON H.IdUsuario = B.IdUsuario AND H.IdSuperior = @IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL
                   WHERE B.IdEmpresa = @IdEmpresa AND B.IdTipoVerba = V.Id AND B.Ativo = 1
                     AND B.Mes = MONTH(GETDATE()) AND B.Ano = YEAR(GETDATE())), 0)
         - ISNULL((SELECT SUM(D.Valor) FROM [dbo].[VerbaDiaria] D
                   INNER JOIN [dbo].[UsuarioHierarquia] H ON H.IdUsuario = D.IdUsuario AND H.IdSuperior = @IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL
                   WHERE D.IdEmpresa = @IdEmpresa AND D.IdTipoVerba = V.Id AND D.Ativo = 1
                     AND MONTH(D.DataReferencia) = MONTH(GETDATE()) AND YEAR(D.DataReferencia) = YEAR(GETDATE())), 0) AS Valor
    FROM [dbo].[Valor] V
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = @IdUsuario AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] C ON C.Id = UC.IdCargo
    WHERE V.IdDominio = 10400
      AND V.Ativo = 1
    ORDER BY V.Id
END
