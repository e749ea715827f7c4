CREATE PROCEDURE [dbo].[SelectPerfilRanking]
    @IdEmpresa INT,
    @IdUsuario INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The user's game profile, one row per active achievement (one row without when none): name,
    -- image address, current role and branch; the position (by points among the company's users),
    -- points, reached level and name of the company's campaign holding today, and the same for
    -- the campaign in which the user scored most. A campaign's points are the active points
    -- recorded from its start to its end (an open campaign has no end).
    WITH Pontos AS (
        SELECT C.Id AS IdCampanha, C.Nome AS Campanha, C.DataInicio, P.IdUsuario, SUM(P.Pontos) AS Pontos,
               RANK() OVER (PARTITION BY C.Id ORDER BY SUM(P.Pontos) DESC) AS Posicao
        FROM [dbo].[Campanha] C
        INNER JOIN [dbo].[Pontuacao] P ON P.IdEmpresa = C.IdEmpresa AND P.Ativo = 1
             AND P.DataInclusao >= C.DataInicio AND (C.DataTermino IS NULL OR P.DataInclusao <= C.DataTermino)
        WHERE C.IdEmpresa = @IdEmpresa AND C.Ativo = 1
        GROUP BY C.Id, C.Nome, C.DataInicio, P.IdUsuario)
    SELECT U.Id AS IdUsuario, U.Nome AS Usuario, @CaminhoImagem + U.Imagem AS Imagem, CA.Nome AS Cargo, FI.Nome AS Filial,
           ISNULL(A.Posicao, 0) AS PosicaoAtual, ISNULL(A.Pontos, 0) AS PontosAtual, ISNULL(NA.IdTipoNivel, 0) AS IdTipoNivelAtual,
           A.Campanha AS CampanhaAtual,
           ISNULL(M.Posicao, 0) AS PosicaoMelhor, ISNULL(M.Pontos, 0) AS PontosMelhor, ISNULL(NM.IdTipoNivel, 0) AS IdTipoNivelMelhor,
           M.Campanha AS CampanhaMelhor,
           V.Nome, CG.IdTipoConquista
    FROM [dbo].[Usuario] U
    LEFT JOIN Pontos A ON A.IdUsuario = U.Id
         AND A.IdCampanha IN (SELECT C.Id FROM [dbo].[Campanha] C
                              WHERE C.IdEmpresa = @IdEmpresa AND C.Ativo = 1 AND GETDATE() >= C.DataInicio
                                AND (C.DataTermino IS NULL OR GETDATE() <= C.DataTermino))
    LEFT JOIN (SELECT TOP 1 B.* FROM Pontos B WHERE B.IdUsuario = @IdUsuario ORDER BY B.Pontos DESC, B.DataInicio DESC) M ON M.IdUsuario = U.Id
    LEFT JOIN [dbo].[NivelGame] NA ON NA.IdEmpresa = @IdEmpresa AND NA.Ativo = 1 AND A.Pontos BETWEEN NA.PontuacaoMinima AND NA.PontuacaoMaxima
    LEFT JOIN [dbo].[NivelGame] NM ON NM.IdEmpresa = @IdEmpresa AND NM.Ativo = 1 AND M.Pontos BETWEEN NM.PontuacaoMinima AND NM.PontuacaoMaxima
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CA ON CA.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    LEFT JOIN [dbo].[ConquistaGameUsuario] CGU ON CGU.IdUsuario = U.Id AND CGU.IdEmpresa = @IdEmpresa AND CGU.Ativo = 1
    LEFT JOIN [dbo].[ConquistaGame] CG ON CG.Id = CGU.IdConquistaGame
    LEFT JOIN [dbo].[Valor] V ON V.Id = CG.IdTipoConquista
    WHERE U.Id = @IdUsuario
    ORDER BY CG.IdTipoConquista
END
