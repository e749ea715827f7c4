CREATE PROCEDURE [dbo].[SelectResultadoSydezo]
    @IdEmpresa INT,
    @IdBandeira INT,
    @Promotor BIT,
    @Vendedor BIT,
    @Gerente BIT,
    @Diretor BIT,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL
AS
BEGIN
    -- The goal results (MetaApuracao) of the company's active users of the roles asked for, by
    -- name: Promotor (current cargo of type 301), Vendedor (310), Gerente (302 or 303), Diretor
    -- (304); no role flag: every user. @IdBandeira (0: all) and @IdCliente (store ids joined by
    -- commas, NULL or empty: all) keep the users with such a store in their portfolio, @IdUsuario
    -- (ids joined by commas) the users.
    SELECT U.Nome AS Usuario, U.CPF, CG.Nome AS Cargo, FI.Nome AS Loja, M.Objetivo, M.Faturamento, M.CobrancaFaturamento, M.TrocaPonderado,
           M.TrocaReal, M.CobrancaTroca, M.FaturamentoTotal, M.Troca, M.Total
    FROM [dbo].[MetaApuracao] M
    INNER JOIN [dbo].[Usuario] U ON U.Id = M.IdUsuario AND U.Ativo = 1
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = M.IdFilial
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    WHERE M.IdEmpresa = @IdEmpresa AND M.Ativo = 1
      AND ((@Promotor = 0 AND @Vendedor = 0 AND @Gerente = 0 AND @Diretor = 0)
           OR (@Promotor = 1 AND CG.IdTipoCargo = 301) OR (@Vendedor = 1 AND CG.IdTipoCargo = 310)
           OR (@Gerente = 1 AND CG.IdTipoCargo IN (302, 303)) OR (@Diretor = 1 AND CG.IdTipoCargo = 304))
      AND (ISNULL(@IdBandeira, 0) = 0 OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCliente] X INNER JOIN [dbo].[Cliente] C ON C.Id = X.IdCliente
           WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND C.IdBandeira = @IdBandeira))
      AND (ISNULL(@IdCliente, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCliente] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1
           AND CHARINDEX(',' + CAST(X.IdCliente AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0))
      AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)
    ORDER BY U.Nome, M.Id
END
