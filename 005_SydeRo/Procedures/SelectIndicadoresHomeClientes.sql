CREATE PROCEDURE [dbo].[SelectIndicadoresHomeClientes]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- Client indicators of the user: the company's active clients in the portfolio, and how many of
    -- them were visited (an evaluation made there) this month.
    SELECT C.Id INTO #Carteira
    FROM [dbo].[UsuarioCliente] UC
    INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
    WHERE UC.Ativo = 1 AND C.Ativo = 1 AND C.IdEmpresa = @IdEmpresa AND UC.IdUsuario = @IdUsuario

    SELECT DISTINCT AC.IdCliente INTO #Visitados
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND A.IdExecutor = @IdUsuario AND YEAR(A.DataRealizacao) = YEAR(GETDATE()) AND MONTH(A.DataRealizacao) = MONTH(GETDATE())
      AND AC.IdCliente IN (SELECT Id FROM #Carteira)

    SELECT 'Carteira' AS Titulo, CAST((SELECT COUNT(DISTINCT Id) FROM #Carteira) AS VARCHAR(10)) AS Valor,
           'Clientes na carteira' AS Descricao
    UNION ALL
    SELECT 'Visitados', CAST((SELECT COUNT(*) FROM #Visitados) AS VARCHAR(10)), N'Clientes da carteira visitados no mês'
END
