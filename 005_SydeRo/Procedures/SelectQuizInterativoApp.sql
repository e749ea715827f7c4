CREATE PROCEDURE [dbo].[SelectQuizInterativoApp]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The company's current quiz (its newest active theme) for the user: the active phases meant
    -- for the user's current role and directorate (all when a phase names none), in order, each
    -- done (1: the user's latest grade and date, and the points of each question answered),
    -- open (2: the first phase not done) or locked (3); and the questions of each phase with
    -- their answers, matched answers and sub-questions with their answers, one kind a row (a
    -- question alone has every answer column 0), the next question being the following one in
    -- order (0 for the last).
    DECLARE @IdTema INT
    SELECT TOP 1 @IdTema = T.Id FROM [dbo].[Tema] T WHERE T.IdEmpresa = @IdEmpresa AND T.Ativo = 1 ORDER BY T.Id DESC

    SELECT F.Id AS IdFase, F.Nome AS Fase, F.Ordem AS OrdemFase, M.NomeArquivo AS UrlVideo, M.Tamanho AS TamanhoVideo, Q.Nota, Q.DataRealizacao
    INTO #Fase
    FROM [dbo].[Fase] F
    LEFT JOIN [dbo].[Midia] M ON M.Id = F.IdMidia
    LEFT JOIN [dbo].[QuizInterativo] Q ON Q.Id = (SELECT TOP 1 Q2.Id FROM [dbo].[QuizInterativo] Q2 WHERE Q2.IdFase = F.Id AND Q2.IdUsuario = @IdUsuario AND Q2.Ativo = 1 ORDER BY Q2.DataRealizacao DESC, Q2.Id DESC)
    WHERE F.IdTema = @IdTema
      AND F.Ativo = 1
      AND (NOT EXISTS (SELECT 1 FROM [dbo].[FaseCargo] FC WHERE FC.IdFase = F.Id AND FC.Ativo = 1)
           OR EXISTS (SELECT 1 FROM [dbo].[FaseCargo] FC INNER JOIN [dbo].[UsuarioCargo] UC ON UC.IdCargo = FC.IdCargo
                      WHERE FC.IdFase = F.Id AND FC.Ativo = 1 AND UC.IdUsuario = @IdUsuario AND UC.Ativo = 1 AND UC.DataFim IS NULL))
      AND (NOT EXISTS (SELECT 1 FROM [dbo].[FaseDiretoria] FD WHERE FD.IdFase = F.Id AND FD.Ativo = 1)
           OR EXISTS (SELECT 1 FROM [dbo].[FaseDiretoria] FD INNER JOIN [dbo].[UsuarioDiretoria] UD ON UD.IdDiretoria = FD.IdDiretoria
                      WHERE FD.IdFase = F.Id AND FD.Ativo = 1 AND UD.IdUsuario = @IdUsuario AND UD.Ativo = 1 AND UD.DataFim IS NULL))

    SELECT T.Id AS IdTema, T.Descricao AS Tema, X.IdFase, X.Fase, X.OrdemFase, X.UrlVideo, X.TamanhoVideo,
           CASE WHEN X.DataRealizacao IS NOT NULL THEN 1
                WHEN NOT EXISTS (SELECT 1 FROM #Fase Y WHERE Y.DataRealizacao IS NULL AND (Y.OrdemFase < X.OrdemFase OR (Y.OrdemFase = X.OrdemFase AND Y.IdFase < X.IdFase))) THEN 2
                ELSE 3 END AS IdStatusFase,
           ISNULL(X.Nota, 0) AS Nota, X.DataRealizacao,
           ISNULL(P.Id, 0) AS IdPergunta, P.Descricao AS Pergunta, ISNULL(P.Ordem, 0) AS OrdemPergunta,
           ISNULL((SELECT TOP 1 P2.Id FROM [dbo].[Pergunta] P2 WHERE P2.IdFase = X.IdFase AND P2.Ativo = 1 AND (P2.Ordem > P.Ordem OR (P2.Ordem = P.Ordem AND P2.Id > P.Id)) ORDER BY P2.Ordem, P2.Id), 0) AS ProximaPergunta,
           ISNULL(P.IdPosicao, 0) AS IdPosicaoPergunta, ISNULL(P.IdTipo, 0) AS IdTipoPergunta, P.UrlImagem AS ImagemPergunta,
           ISNULL((SELECT SUM(R.Pontuacao) FROM [dbo].[QuizInterativoResposta] R INNER JOIN [dbo].[QuizInterativo] QI ON QI.Id = R.IdQuizInterativo
                   WHERE QI.IdUsuario = @IdUsuario AND QI.Ativo = 1 AND R.IdPergunta = P.Id AND R.Ativo = 1), 0) AS NotaPerguntaRespondida
    INTO #Base
    FROM #Fase X
    INNER JOIN [dbo].[Tema] T ON T.Id = @IdTema
    LEFT JOIN [dbo].[Pergunta] P ON P.IdFase = X.IdFase AND P.Ativo = 1

    SELECT B.*, 0 AS IdRespostaPergunta, NULL AS RespostaPergunta, NULL AS ValorRespostaPergunta, NULL AS ImagemRespostaPergunta,
           0 AS IdRespostaCasada, NULL AS RespostaCasada, NULL AS ValorRespostaCasada, 0 AS OrdemRespostaCasada,
           0 AS IdSubPergunta, NULL AS SubPergunta, 0 AS OrdemSubPergunta,
           0 AS IdRespostaSubPergunta, NULL AS RespostaSubPergunta, NULL AS ValorRespostaSubPergunta, NULL AS ImagemRespostaSubPergunta
    FROM #Base B
    UNION ALL
    SELECT B.*, R.Id, R.Nome, R.Valor, R.UrlImagem, 0, NULL, NULL, 0, 0, NULL, 0, 0, NULL, NULL, NULL
    FROM #Base B
    INNER JOIN [dbo].[Resposta] R ON R.IdPergunta = B.IdPergunta AND R.IdSubPergunta IS NULL AND R.Ativo = 1
    UNION ALL
    SELECT B.*, 0, NULL, NULL, NULL, RC.Id, RC.Nome, RC.Valor, RC.Ordem, 0, NULL, 0, 0, NULL, NULL, NULL
    FROM #Base B
    INNER JOIN [dbo].[RespostaCasada] RC ON RC.IdPergunta = B.IdPergunta AND RC.Ativo = 1
    UNION ALL
    SELECT B.*, 0, NULL, NULL, NULL, 0, NULL, NULL, 0, S.Id, S.Descricao, S.Ordem, ISNULL(SR.Id, 0), SR.Nome, SR.Valor, SR.UrlImagem
    FROM #Base B
    INNER JOIN [dbo].[SubPergunta] S ON S.IdPergunta = B.IdPergunta AND S.Ativo = 1
    LEFT JOIN [dbo].[Resposta] SR ON SR.IdSubPergunta = S.Id AND SR.Ativo = 1
    ORDER BY OrdemFase, IdFase, OrdemPergunta, IdPergunta
END
