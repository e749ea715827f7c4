CREATE PROCEDURE [dbo].[AtualizarBoletoFluxoCaixaRobo]
    @Processo INT,
    @IdEmpresa INT = NULL,
    @IdFluxoCaixa INT = NULL,
    @IdStatus INT = NULL,
    @DataPagamento DATETIME = NULL,
    @Observacao VARCHAR(MAX) = NULL,
    @Valor DECIMAL(18, 2) = NULL,
    @IdVendaSports INT = NULL,
    @DataVencimento DATETIME = NULL,
    @Boleto VARCHAR(MAX) = NULL,
    @IdIntegracao NVARCHAR(200) = NULL
AS
BEGIN
    -- The slip robot's cash-flow work, chosen by @Processo.
    IF @Processo = 1
    BEGIN
        -- 1: the company's open gateway slips (waiting for payment or overdue).
        SELECT F.Id, F.Ativo, F.DataInclusao, F.DataAtualizacao, F.IdTipoFluxoCaixa, F.Observacao,
               F.DataPagamento, F.DataVencimento, F.IdTipoStatusPagamento, F.Valor, F.IdVendaSports,
               F.IdUsuario, F.IdEmpresa, F.IdCliente, F.Boleto, F.IdIntegracao
        FROM [dbo].[FluxoCaixa] F
        WHERE F.IdEmpresa = @IdEmpresa
          AND F.Ativo = 1
          AND ISNULL(F.IdIntegracao, '') <> ''
          AND F.IdTipoStatusPagamento IN (8501, 8503)
        ORDER BY F.DataVencimento, F.Id
    END
    ELSE IF @Processo = 2
    BEGIN
        -- 2: the slip's new payment status and payment date.
        UPDATE [dbo].[FluxoCaixa]
        SET IdTipoStatusPagamento = @IdStatus, DataPagamento = @DataPagamento, DataAtualizacao = GETDATE()
        WHERE Id = @IdFluxoCaixa
    END
    ELSE IF @Processo = 4
    BEGIN
        -- 4: a gateway slip of the sale enters the cash flow (type Entrada, waiting for payment),
        -- under the sale's company and client and that company's first user.
        INSERT INTO [dbo].[FluxoCaixa] (IdTipoFluxoCaixa, Observacao, DataVencimento, IdTipoStatusPagamento, Valor,
                    IdVendaSports, IdUsuario, IdEmpresa, IdCliente, IdIntegracao, Boleto, Ativo, DataInclusao)
        SELECT 8600, @Observacao, @DataVencimento, 8503, @Valor, V.Id,
               (SELECT MIN(U.Id) FROM [dbo].[Usuario] U WHERE U.IdEmpresa = V.IdEmpresa),
               V.IdEmpresa, V.IdCliente, @IdIntegracao, @Boleto, 1, GETDATE()
        FROM [dbo].[VendaSports] V
        WHERE V.Id = @IdVendaSports
    END
END
