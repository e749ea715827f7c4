CREATE PROCEDURE [dbo].[SelectFluxoCaixa]
    @IdEmpresa INT,
    @IdCliente INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The company's active cash-flow entries of one school (0: all) falling due from @DataInicio
    -- to @DataTermino (whole days), by due date, with the names of their type, payment status and
    -- changing user.
    SELECT F.Id, F.Ativo, F.DataInclusao, F.DataAtualizacao,
           F.IdTipoFluxoCaixa, T.Nome AS TipoFluxoCaixa, F.Observacao,
           F.DataPagamento, F.DataVencimento,
           F.IdTipoStatusPagamento, S.Nome AS TipoStatusPagamento,
           F.Valor, CONVERT(VARCHAR(30), F.Valor) AS ValorFormatado,
           F.IdVendaSports, F.IdUsuario, F.IdEmpresa, F.IdCliente,
           F.Motivo, F.IdUsuarioAlteracao, U.Nome AS UsuarioAlteracao,
           F.Boleto, F.IdIntegracao
    FROM [dbo].[FluxoCaixa] F
    LEFT JOIN [dbo].[Valor] T ON T.Id = F.IdTipoFluxoCaixa
    LEFT JOIN [dbo].[Valor] S ON S.Id = F.IdTipoStatusPagamento
    LEFT JOIN [dbo].[Usuario] U ON U.Id = F.IdUsuarioAlteracao
    WHERE F.IdEmpresa = @IdEmpresa AND F.Ativo = 1 AND (@IdCliente = 0 OR F.IdCliente = @IdCliente)
      AND F.DataVencimento >= @DataInicio AND F.DataVencimento < DATEADD(DAY, 1, @DataTermino)
    ORDER BY F.DataVencimento, F.Id
END
