CREATE PROCEDURE [dbo].[SelectGraficoLinhaPesquisaHome]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- Per month of this year (MM/yyyy), the surveys (evaluations of type Pesquisa, 902) done in the company
    -- by the user.
    SELECT RIGHT('0' + CAST(MONTH(A.DataRealizacao) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(A.DataRealizacao) AS VARCHAR(4)) AS year,
           CAST(COUNT(*) AS DECIMAL(18, 0)) AS value
    FROM [dbo].[Avaliacao] A
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND A.IdTipoAvaliacao = 902
      AND A.IdExecutor = @IdUsuario
      AND YEAR(A.DataRealizacao) = YEAR(GETDATE())
    GROUP BY YEAR(A.DataRealizacao), MONTH(A.DataRealizacao)
    ORDER BY YEAR(A.DataRealizacao), MONTH(A.DataRealizacao)
END
