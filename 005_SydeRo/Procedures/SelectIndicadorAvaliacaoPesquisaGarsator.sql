CREATE PROCEDURE [dbo].[SelectIndicadorAvaliacaoPesquisaGarsator]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Survey grades per filial of the evaluation (Filial, by name), form (Nome, by name) and month
    -- (Data, MM/yyyy): the average grade (Valor) of the answers to the company's survey evaluations
    -- (type Pesquisa, 902) done in the period. The lists (ids joined by commas, NULL for all) narrow
    -- the evaluations by store, the executor's cargo and the executor.
    SELECT FI.Nome AS Filial, F.Nome, RIGHT('0' + CAST(MONTH(A.DataRealizacao) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(A.DataRealizacao) AS VARCHAR(4)) AS Data,
           CAST(AVG(Q.Nota) AS DECIMAL(18, 2)) AS Valor, CAST(NULL AS VARCHAR(20)) AS Cor
    FROM [dbo].[AvaliacaoClienteQuestionario] Q
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
    INNER JOIN [dbo].[Filial] FI ON FI.Id = A.IdFilial
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND Q.Ativo = 1
      AND A.IdTipoAvaliacao = 902
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(AC.IdCliente AS VARCHAR(10)) + ',%')
      AND (@IdCargo IS NULL OR ',' + @IdCargo + ',' LIKE '%,' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',%')
      AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')
    GROUP BY FI.Id, FI.Nome, F.Id, F.Nome, YEAR(A.DataRealizacao), MONTH(A.DataRealizacao)
    ORDER BY FI.Nome, YEAR(A.DataRealizacao), MONTH(A.DataRealizacao), F.Nome
END
