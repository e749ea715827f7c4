CREATE PROCEDURE [dbo].[SelectPainelRankingGame]
    @IdEmpresa INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @CaminhoImagem VARCHAR(MAX) = NULL
AS
BEGIN
    -- The game ranking of the panel: per active user of the company, highest first, the points he
    -- earned in the period (whole days) and his image under @CaminhoImagem; the lists (ids joined by
    -- commas, NULL or empty: all) narrow the users by their current diretoria, regional and filial.
    SELECT U.Nome AS Usuario, ISNULL(@CaminhoImagem, '') + U.Imagem AS ImagemUsuario, CAST(SUM(P.Pontuacao) AS DECIMAL(18, 2)) AS Pontuacao
    FROM [dbo].[PontuacaoGameUsuario] P
    INNER JOIN [dbo].[Usuario] U ON U.Id = P.IdUsuario
    WHERE U.IdEmpresa = @IdEmpresa AND U.Ativo = 1 AND P.Ativo = 1
      AND CAST(P.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
    GROUP BY U.Id, U.Nome, U.Imagem
    ORDER BY SUM(P.Pontuacao) DESC, U.Nome
END
