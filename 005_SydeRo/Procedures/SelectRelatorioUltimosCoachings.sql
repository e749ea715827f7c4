CREATE PROCEDURE [dbo].[SelectRelatorioUltimosCoachings]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The user's last five coaching evaluations (901) received in the company, one row per step
    -- answered, with the coach as superior, the clients visited, the grade and the step's average grade.
    SELECT A.Id AS IdAvaliacao, D.Nome AS Diretoria, R.Nome AS Regional, FI.Nome AS Filial, S.Nome AS Superior,
           AV.Nome AS Usuario, CG.Nome AS Cargo,
           CAST((SELECT COUNT(AC.Id) FROM [dbo].[AvaliacaoCliente] AC WHERE AC.IdAvaliacao = A.Id AND AC.Ativo = 1) AS VARCHAR(10)) AS QuantidadeClientes,
           A.Nota, A.DataRealizacao AS Data, PS.Nome AS Passo, AVG(Q.Nota) AS NotaPasso
    FROM (SELECT TOP 5 X.* FROM [dbo].[Avaliacao] X
          WHERE X.IdEmpresa = @IdEmpresa AND X.IdAvaliado = @IdUsuario AND X.Ativo = 1 AND X.IdTipoAvaliacao = 901
          ORDER BY X.DataRealizacao DESC, X.Id DESC) A
    INNER JOIN [dbo].[Usuario] S ON S.Id = A.IdExecutor
    INNER JOIN [dbo].[Usuario] AV ON AV.Id = A.IdAvaliado
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = A.IdCargoAvaliado
    LEFT JOIN [dbo].[Diretoria] D ON D.Id = A.IdDiretoria
    LEFT JOIN [dbo].[Regional] R ON R.Id = A.IdRegional
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = A.IdFilial
    LEFT JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.IdAvaliacao = A.Id AND Q.Ativo = 1
    LEFT JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    LEFT JOIN [dbo].[Passo] PS ON PS.Id = QU.IdPasso
    GROUP BY A.Id, D.Nome, R.Nome, FI.Nome, S.Nome, AV.Nome, CG.Nome, A.Nota, A.DataRealizacao, PS.Nome
    ORDER BY A.DataRealizacao DESC, A.Id DESC, PS.Nome
END
