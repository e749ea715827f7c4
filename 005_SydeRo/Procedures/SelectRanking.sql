CREATE PROCEDURE [dbo].[SelectRanking]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoRanking INT,
    @CaminhoImagem NVARCHAR(500) = NULL
AS
BEGIN
    -- The company's active users ranked by the sum of their active points in it (most first):
    -- all of them (Geral, 6700), those of the role of @IdUsuario (Cargo, 6701) or those of its
    -- branch (Filial, 6702); with picture (under @CaminhoImagem), role, branch, position and the
    -- level (NivelGame) of the company that their points reach (0: none).
    DECLARE @IdCargo INT = (SELECT TOP 1 C.IdCargo FROM [dbo].[UsuarioCargo] C WHERE C.IdUsuario = @IdUsuario AND C.Ativo = 1 ORDER BY C.Id DESC)
    DECLARE @IdFilial INT = (SELECT TOP 1 F.IdFilial FROM [dbo].[UsuarioFilial] F WHERE F.IdUsuario = @IdUsuario AND F.Ativo = 1 ORDER BY F.Id DESC)

    SELECT R.IdUsuario, R.Usuario, R.Imagem, R.Cargo, R.Filial,
           CAST(RANK() OVER (ORDER BY R.Pontos DESC) AS INT) AS Posicao, R.Pontos,
           ISNULL((SELECT TOP 1 N.IdTipoNivel FROM [dbo].[NivelGame] N
                   WHERE N.IdEmpresa = @IdEmpresa AND N.Ativo = 1 AND R.Pontos BETWEEN N.PontuacaoMinima AND N.PontuacaoMaxima), 0) AS IdTipoNivel
    FROM (SELECT U.Id AS IdUsuario, U.Nome AS Usuario, ISNULL(@CaminhoImagem, '') + U.Imagem AS Imagem,
                 (SELECT TOP 1 UC.IdCargo FROM [dbo].[UsuarioCargo] UC WHERE UC.IdUsuario = U.Id AND UC.Ativo = 1 ORDER BY UC.Id DESC) AS IdCargo,
                 (SELECT TOP 1 C.Nome FROM [dbo].[UsuarioCargo] UC INNER JOIN [dbo].[Cargo] C ON C.Id = UC.IdCargo
                  WHERE UC.IdUsuario = U.Id AND UC.Ativo = 1 ORDER BY UC.Id DESC) AS Cargo,
                 (SELECT TOP 1 UF.IdFilial FROM [dbo].[UsuarioFilial] UF WHERE UF.IdUsuario = U.Id AND UF.Ativo = 1 ORDER BY UF.Id DESC) AS IdFilial,
                 (SELECT TOP 1 F.Nome FROM [dbo].[UsuarioFilial] UF INNER JOIN [dbo].[Filial] F ON F.Id = UF.IdFilial
                  WHERE UF.IdUsuario = U.Id AND UF.Ativo = 1 ORDER BY UF.Id DESC) AS Filial,
                 ISNULL((SELECT SUM(P.Pontos) FROM [dbo].[Pontuacao] P WHERE P.IdUsuario = U.Id AND P.IdEmpresa = @IdEmpresa AND P.Ativo = 1), 0) AS Pontos
          FROM [dbo].[Usuario] U
          WHERE U.IdEmpresa = @IdEmpresa
            AND U.Ativo = 1) R
    WHERE @IdTipoRanking = 6700
       OR (@IdTipoRanking = 6701 AND R.IdCargo = @IdCargo)
       OR (@IdTipoRanking = 6702 AND R.IdFilial = @IdFilial)
    ORDER BY Posicao, R.Usuario
END
